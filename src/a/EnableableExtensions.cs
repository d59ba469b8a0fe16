using App.Controls;

namespace a
{
    /// <summary>The enabling calls 013's option rows make on any of their cells (024's WrappedControlBase): c() enables, D() disables.</summary>
    public static class EnableableExtensions
    {
        public static void c(this WrappedControlBase control) => control.Enable();

        public static void D(this WrappedControlBase control) => control.Disable();
    }
}

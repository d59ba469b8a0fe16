using TFlex.Dialogs;

namespace F
{
    /// <summary>
    /// A control of the plug-in's own made around a host control (used by 037's profile
    /// list): it is named as the host control it holds, which GetControl() gives.
    /// </summary>
    public class WrapperControl<T> : BaseControl where T : BaseControl, new()
    {
        private readonly T control = new T();

        public WrapperControl(string name) : base(name)
        {
            Children.Add(control);
        }

        public T GetControl() => control;
    }
}

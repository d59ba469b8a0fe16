// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>A control showing a hosted window.</summary>
    public class NativeControl : BaseControl
    {
        public NativeControl()
        {
        }

        public NativeControl(string name, WPFWindow window) : base(name)
        {
            Window = window;
        }

        public WPFWindow Window { get; set; }
    }
}

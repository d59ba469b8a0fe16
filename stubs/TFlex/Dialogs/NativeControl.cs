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

        public NativeWindow Window { get; set; }

        /// <summary>A control showing the WinForms window, sized by the given value.</summary>
        public NativeControl(string name, WinFormsWindow window, int size) : base(name)
        {
            WinFormsWindow = window;
            Size = size;
        }

        public WinFormsWindow WinFormsWindow { get; set; }

        public int Size { get; set; }
    }
}

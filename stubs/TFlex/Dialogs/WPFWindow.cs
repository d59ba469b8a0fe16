// Stand-in of the CAD host's API (see README).
using System.Windows;

namespace TFlex.Dialogs
{
    /// <summary>A WPF element hosted in a dialog.</summary>
    public class WPFWindow : NativeWindow
    {
        public WPFWindow(UIElement element)
        {
            Element = element;
        }

        public UIElement Element { get; }
    }
}

using TFlex.Dialogs;

namespace App.Fragments
{
    /// <summary>
    /// A titled frame around controls in 038's panels. 050's a.ControlBuilder (a grid of dialog rows) is another class
    /// of the same name.
    /// </summary>
    public static class ControlBuilder
    {
        public static FrameControl CreateFrame(string caption, BaseControl[] controls)
        {
            var frame = new FrameControl(caption) { HeaderText = caption };
            frame.Children.AddRange(controls);
            return frame;
        }
    }
}

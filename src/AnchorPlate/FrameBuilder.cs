using TFlex.Dialogs;

namespace AnchorPlate
{
    /// <summary>
    /// Puts controls in a host frame under a caption (FrameControl, or A).
    /// </summary>
    internal static class FrameBuilder
    {
        public static FrameControl FrameControl(string caption, BaseControl[] controls)
        {
            var frame = new FrameControl(caption) { HeaderText = caption };
            frame.Children.AddRange(controls);
            return frame;
        }

        public static FrameControl A(string caption, BaseControl[] controls) => FrameControl(caption, controls);
    }
}

using TFlex.Dialogs;

namespace N
{
    /// <summary>Frames the fill command's panels put their controls in.</summary>
    public static class LayoutFactory
    {
        /// <summary>A frame under the caption holding the controls.</summary>
        public static BaseControl CreateFrame(string caption, BaseControl[] controls)
        {
            var frame = new FrameControl { HeaderText = caption };
            frame.Children.AddRange(controls);
            return frame;
        }
    }
}

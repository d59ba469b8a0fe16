using TFlex.Dialogs;

namespace a
{
    /// <summary>A titled frame around controls (written for the build from its callers in 038's panels).</summary>
    public static class ControlBuilder
    {
        public static FrameControl A(string caption, BaseControl[] controls)
        {
            var frame = new FrameControl(caption) { HeaderText = caption };
            frame.Children.AddRange(controls);
            return frame;
        }
    }
}

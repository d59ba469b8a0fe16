using TFlex.Dialogs;

namespace Q
{
    /// <summary>
    /// A titled frame around a rod-connection panel's controls: the frame 038's panels build
    /// (App.Fragments.ControlBuilder), under the names the panels call it by.
    /// </summary>
    public static class FrameFactory
    {
        public static FrameControl A(string caption, BaseControl[] controls) => App.Fragments.ControlBuilder.CreateFrame(caption, controls);

        public static FrameControl A(string caption, BaseControl control) => A(caption, new[] { control });

        public static FrameControl Create(string caption, BaseControl[] controls) => A(caption, controls);

        public static FrameControl Create(string caption, BaseControl control) => A(caption, new[] { control });
    }
}

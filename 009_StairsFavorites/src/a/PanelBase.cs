using TFlex.Dialogs;

namespace a
{
    /// <summary>A preset panel as a dialog control (written for the build from its implementers).</summary>
    public interface PanelBase
    {
        BaseControl GetControl();
    }
}

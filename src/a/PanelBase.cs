using TFlex.Dialogs;

namespace a
{
    /// <summary>A preset panel as a dialog control.</summary>
    public interface PanelBase
    {
        BaseControl GetControl();
    }
}

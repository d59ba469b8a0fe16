using TFlex.Dialogs;

namespace a
{
    /// <summary>A preset panel as a dialog control (PanelBase under another name).</summary>
    public interface IControlPanel
    {
        BaseControl GetControl();
    }
}

using TFlex.Dialogs;

namespace a
{
    /// <summary>A preset panel as a dialog control (written for the build from its implementers; the other version's name).</summary>
    public interface IControlPanel
    {
        BaseControl GetControl();
    }
}

using TFlex.Dialogs;

namespace ParameterDialogs.Layout
{
    /// <summary>A cell of a parameter row (the bolt panels' spelling of 024's ControlBase): A() is its dialog control.</summary>
    public interface ControlItem : App.Commands.ControlBase
    {
        BaseControl A();
    }
}

using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// An input cell's host control, as the preset panels read it: Input()/A()/GetControl() the
    /// control, SelectedItem the item chosen in it (a choice cell's), D()/c() disable and enable it.
    /// </summary>
    public interface IParameterInput
    {
        BaseControl Input();

        BaseControl A();

        BaseControl GetControl();

        SelectControlItem SelectedItem { get; }

        void D();

        void c();

        void Enable();

        void Disable();
    }
}

// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Look of a toggle.</summary>
    public enum ToggleControlType
    {
        CheckBox,
        Default,
        Button,
        RadioButton,
        ChekBox,
        Switch,
        SwitchCheck,
        Checkbox = CheckBox,
        // 050's bolted page's name of the plain (text) toggle
        NormalText = Default
    }
}

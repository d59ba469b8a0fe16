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
        Checkbox = CheckBox
    }
}

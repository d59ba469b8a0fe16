// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>How a select control shows its items.</summary>
    public enum SelectControlMode
    {
        Pop,
        ComboBox,
        ListBox,
        RadioButton,
        ToolBar,
        Horizontal,
        Down,
        // The names 013's tabs set: a drop-down list and a row of switches.
        DropDown = ComboBox,
        Tumbler = RadioButton,
        // The name 006's railing editors set: a group of switches.
        Group = RadioButton,
        // The names 006's railing panels set for a drop-down list.
        Combobox = ComboBox,
        DropDownList = ComboBox
    }
}

// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>State of a toggle.</summary>
    public enum CheckState
    {
        Unchecked,
        Checked,
        Indeterminate,
        Indefinite = Indeterminate,
        Yes = Checked,
        // The unchecked state under the name 013's grating panel shows a flag by.
        Normal = Unchecked,
        // The names 006's railing editors set: the indeterminate state (a value not set) and the unchecked one.
        Ignore = Indeterminate,
        UnChecked = Unchecked
    }
}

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
        Normal = Unchecked
    }
}

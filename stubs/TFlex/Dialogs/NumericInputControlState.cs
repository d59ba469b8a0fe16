// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Where a numeric input's value stands when it reports a change.</summary>
    public enum NumericInputControlState
    {
        Applied = 0,
        Editing = 1,
    }
}

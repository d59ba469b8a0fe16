// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Where a control's label stands.</summary>
    public enum LabelPosition
    {
        Top,
        Left,
        Center,
    }
}

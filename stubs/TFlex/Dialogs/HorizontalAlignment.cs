// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>How a control is placed across the width given to it.</summary>
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Stretch,
        Expand,
        Comfort,
    }
}

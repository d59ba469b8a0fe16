// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>Where a rich text's cursor is put: at the start (Default does the same), or after the whole content.</summary>
    public enum PositionProperties
    {
        Default,
        Start,
        After,
        /// <summary>The start, under the name another version of the callers uses.</summary>
        Home = Start,
        /// <summary>After the whole content, under the name another version of the callers uses.</summary>
        End = After,
    }
}

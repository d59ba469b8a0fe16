namespace App.Controls
{
    /// <summary>
    /// Kind of a distance measure written into a measure expression (see MeasureSpec.Create).
    /// </summary>
    public enum DimensionKind
    {
        bi,
        bJ,
        bj,
        bK
    }
}

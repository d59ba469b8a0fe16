namespace AnchorPlate
{
    /// <summary>
    /// A hole's orientation kind (banana hole, long hole): the form maps its orientation values Standard to
    /// Standard, Rotated and Straight to Rotatable, Mirrored to Mirrored. The saved preset's No (no banana hole,
    /// no long hole) is the plain kind, Standard.
    /// </summary>
    public enum CategoryKindValue
    {
        Standard = 0,
        No = Standard,
        Rotatable = 1,
        Mirrored = 2
    }
}

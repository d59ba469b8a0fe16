namespace Dimensioning
{
    /// <summary>
    /// Numbered from zero with left first, so the default is left alignment.
    /// </summary>
    public enum Alignment
    {
        AlignLeft = 0,
        AlignCenter = 1,
        AlignRight = 2,
        AlignJustify = 3,
    }
}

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
        /// <summary>
        /// The letter names of the first three in declaration order (ParameterPanel's toggles, DimensionBuilder):
        /// aKj is the value written as flag 1 and set when all steps are equal, so it is AlignCenter (1).
        /// </summary>
        aKJ = AlignLeft,
        aKj = AlignCenter,
        aKK = AlignRight,
        /// <summary>All steps equal: FragmentOperation copies the first step into all seven, DimensionBuilder sets aKj after reading one value into all.</summary>
        Uniform = AlignCenter,
    }
}

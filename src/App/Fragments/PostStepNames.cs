namespace App.Fragments
{
    /// <summary>
    /// The names the fragment builder (ParameterDialogs.FragmentBuilder) reads the step (BendTail, Frame's b()) by, each
    /// mapped to the member BendLineBuilder.FillFragmentSettings reads the same fragment variable back into (StringTable
    /// keys: 153 count = start index, 154 columns = end index, 187 spacing = bar width, 188 offset = bar gap, 189 width
    /// = marker size, 190 height = line width); the mode is the precision, which the read back sets to 1 exactly when the
    /// offset is not 0, as the builder writes the offset only in mode 1.
    /// </summary>
    public static class PostStepNames
    {
        public static int GetCount(this BendTail x) => x.GetStartIndex();
        public static int GetColumns(this BendTail x) => x.GetEndIndex();
        public static double GetSpacing(this BendTail x) => x.GetBarWidth();
        public static double GetOffset(this BendTail x) => x.GetBarGap();
        public static double GetWidth(this BendTail x) => x.GetMarkerSize();
        public static double GetHeight(this BendTail x) => x.GetLineWidth();
        public static int GetMode(this BendTail x) => x.GetPrecision();
    }
}

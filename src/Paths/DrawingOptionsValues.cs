using App.Ranges;

namespace Paths
{
    /// <summary>
    /// FragmentMath's names for the numbers of DrawingOptions: each of the eleven switches has a value and an offset,
    /// kept in Value1..Value22 in the order of the switches (value, then offset). Only FragmentMath reads and writes
    /// them, so the pairing is this class's own.
    /// </summary>
    public static class DrawingOptionsValues
    {
        /// <summary>
        /// This class reads only the value of the first four switches (Value1, 3, 5, 7), with no
        /// setter, and never touches their offsets in Value2, 4, 6, 8.
        /// </summary>
        public static double ShowGridValue(this DrawingOptions options) => options.Value1;

        public static double ShowLabelsValue(this DrawingOptions options) => options.Value3;

        public static double ShowDimensionsValue(this DrawingOptions options) => options.Value5;

        public static double ShowHiddenValue(this DrawingOptions options) => options.Value7;

        /// <summary>
        /// From SnapToGrid on, switch k (counting from 1) has a getter and setter for its value in
        /// Value(2k-1) and its offset in Value(2k). SnapToGrid is fifth, so it uses 9 and 10;
        /// Rounded is eleventh, so it uses 21 and 22.
        /// </summary>
        public static double SnapToGridValue(this DrawingOptions options) => options.Value9;

        /// <summary>
        /// Getter and setter share a name; the extra double argument picks the setter overload.
        /// </summary>
        public static void SnapToGridValue(this DrawingOptions options, double value) => options.Value9 = value;

        public static double SnapToGridOffset(this DrawingOptions options) => options.Value10;

        public static void SnapToGridOffset(this DrawingOptions options, double value) => options.Value10 = value;

        public static double AutoScaleValue(this DrawingOptions options) => options.Value11;

        public static void AutoScaleValue(this DrawingOptions options, double value) => options.Value11 = value;

        public static double AutoScaleOffset(this DrawingOptions options) => options.Value12;

        public static void AutoScaleOffset(this DrawingOptions options, double value) => options.Value12 = value;

        public static double HighlightValue(this DrawingOptions options) => options.Value13;

        public static void HighlightValue(this DrawingOptions options, double value) => options.Value13 = value;

        public static double HighlightOffset(this DrawingOptions options) => options.Value14;

        public static void HighlightOffset(this DrawingOptions options, double value) => options.Value14 = value;

        public static double MirrorValue(this DrawingOptions options) => options.Value15;

        public static void MirrorValue(this DrawingOptions options, double value) => options.Value15 = value;

        public static double MirrorOffset(this DrawingOptions options) => options.Value16;

        public static void MirrorOffset(this DrawingOptions options, double value) => options.Value16 = value;

        public static double LockValue(this DrawingOptions options) => options.Value17;

        public static void LockValue(this DrawingOptions options, double value) => options.Value17 = value;

        public static double LockOffset(this DrawingOptions options) => options.Value18;

        public static void LockOffset(this DrawingOptions options, double value) => options.Value18 = value;

        public static double FlipValue(this DrawingOptions options) => options.Value19;

        public static void FlipValue(this DrawingOptions options, double value) => options.Value19 = value;

        public static double FlipOffset(this DrawingOptions options) => options.Value20;

        public static void FlipOffset(this DrawingOptions options, double value) => options.Value20 = value;

        public static double RoundedValue(this DrawingOptions options) => options.Value21;

        public static void RoundedValue(this DrawingOptions options, double value) => options.Value21 = value;

        public static double RoundedOffset(this DrawingOptions options) => options.Value22;

        public static void RoundedOffset(this DrawingOptions options, double value) => options.Value22 = value;
    }
}

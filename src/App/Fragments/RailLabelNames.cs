using Gui;

namespace App.Fragments
{
    /// <summary>
    /// The names the fragment builder (ParameterDialogs.FragmentBuilder) reads the rail's profile (Tint), the labels'
    /// series (SeriesOptions) and the post document's metrics (BendMetrics) by. The tint's size is its number (what the
    /// connector builder writes under the same key 128 from Rail().B()). The series' angle is its X offset (key 124,
    /// read back by BendLineBuilder.FillFragmentMetrics through A(double)); its start and end angles and offset, which
    /// nothing reads back, its remaining values in their declared order (Y offset, width, height). The metrics' count is
    /// the fourth value (key 162, read back by FillDocumentSettings through b(double)), their height the total length
    /// (the length a measured post stands: ComputeSegmentLength).
    /// </summary>
    public static class RailLabelNames
    {
        public static double GetSize(this Tint x) => x.GetNumericValue();

        public static double GetStartAngle(this SeriesOptions x) => x.GetYOffset();

        public static double GetEndAngle(this SeriesOptions x) => x.GetWidth();

        public static double GetOffset(this SeriesOptions x) => x.GetHeight();

        public static int GetCount(this BendMetrics x) => (int)x.GetFourth();

        public static double GetHeight(this BendMetrics x) => x.GetTotalLength();
    }
}

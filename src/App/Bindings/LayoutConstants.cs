using L;
using A;
using TFlex.Model;

namespace App.Bindings
{
    internal class LayoutConstants
    {
        public static readonly string[] ModeLabels = { Labels.aP(), Labels.ap(), Labels.aq() };

        public static readonly int SizeCount = 3;

        private static DimensionList CreateDefaultSizes()
        {
            var r = new DimensionList(SizeCount);

            r.A(new DimensionValue(0.12));
            r.A(new DimensionValue(0.58));
            r.A(new DimensionValue(0.30));

            return r;
        }

        /// <summary>
        /// Static initializers run in text order. Keep this after SizeCount, or SizeCount is still
        /// 0 when the list is built.
        /// </summary>
        public static readonly DimensionList DefaultSizes = CreateDefaultSizes();

        // The tables' column widths and headers, under the names the panels use: the three columns of a
        // row (indent, caption, input) take the default sizes and show
        // no headers; the two-column tables split evenly.
        public static readonly DimensionList bhi = DefaultSizes;

        public static readonly DimensionList ColumnCount = DefaultSizes;

        public static readonly DimensionList LabelWidth = DefaultSizes;

        public static readonly string[] bhh = { string.Empty, string.Empty, string.Empty };

        public static readonly string[] Spacing = bhh;

        public static readonly DimensionList TwoColumnWidths = CreateTwoColumns();

        public static readonly string[] TwoColumnHeaders = { string.Empty, string.Empty };

        private static DimensionList CreateTwoColumns()
        {
            var r = new DimensionList(2);
            r.A(new DimensionValue(0.5));
            r.A(new DimensionValue(0.5));
            return r;
        }

        // The names under which the step page reports which stringer's distance changed (hidden).
        public static readonly string bhJ = nameof(bhJ);

        public static readonly string bhj = nameof(bhj);

        // The names under which the placement control reports its steps-below and steps-above options (hidden).
        public static readonly string PrevStepsControl = nameof(PrevStepsControl);

        public static readonly string NextStepsControl = nameof(NextStepsControl);

        public static readonly string PrimaryLabel = "DescriptionTokenName",
            SecondaryLabel = "DescriptionTokenValue",
            TertiaryLabel = "DescriptionParameterName",
            QuaternaryLabel = "DescriptionParameterValue";
    }
}

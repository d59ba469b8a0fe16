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

        public static readonly string PrimaryLabel = "DescriptionTokenName",
            SecondaryLabel = "DescriptionTokenValue",
            TertiaryLabel = "DescriptionParameterName",
            QuaternaryLabel = "DescriptionParameterValue";
    }
}

namespace b
{
    /// <summary>
    /// What the optimiser cuts from: the stock bar length, the offset trimmed at its start, the length the clamp
    /// keeps at its end, the saw blade thickness and the distance kept between cuts, the side positions are measured
    /// from, the section size, the mode and the most cuts one bar takes. CutStockOptimizer sets them in short forms.
    /// </summary>
    public class CutRequest
    {
        public double StockLength { get; set; }

        public double BladeThickness { get; set; }

        public double StartOffset { get; set; }

        public double MinClampLen { get; set; }

        public bool IsCutPositionLeft { get; set; } = true;

        public double DistBetweenCuts { get; set; }

        public double SectionSize { get; set; }

        public CutMode Mode { get; set; }

        public int MaxCuts { get; set; } = 99;

        public void A(double stockLength) => StockLength = stockLength;

        public void a(double bladeThickness) => BladeThickness = bladeThickness;

        public void B(double startOffset) => StartOffset = startOffset;

        public void b(double minClampLen) => MinClampLen = minClampLen;

        public void A(bool isCutPositionLeft) => IsCutPositionLeft = isCutPositionLeft;

        public void C(double distBetweenCuts) => DistBetweenCuts = distBetweenCuts;

        public void c(double sectionSize) => SectionSize = sectionSize;

        public void A(CutMode mode) => Mode = mode;

        public void b(int maxCuts) => MaxCuts = maxCuts;
    }
}

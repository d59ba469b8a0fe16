using System.Collections.Generic;

namespace g
{
    /// <summary>
    /// The settings of a cut-stock optimisation: rounding of lengths and angles, the offset at the start of a bar,
    /// the length the clamp keeps at its end, the saw blade thickness, the side the cut is measured from, the
    /// distance kept between cuts, the most cuts a bar takes, and the stock entries. The dialog's view model reads
    /// them under their readable names, CutParameterParser under its own (Amount, TotalLength ...), and
    /// CutStockOptimizer in short forms; the order of the parser's constructor and of the saved settings keys
    /// gives which is which.
    /// </summary>
    public class CutParameters
    {
        private List<StockItem> stockItems = new List<StockItem>();

        public CutParameters()
        {
        }

        public CutParameters(int decimalPlacesLen, int decimalPlacesAngles, double startOffset, double minClampLen, double bladeThickness, bool isCutPositionLeft, double distBetweenCuts, int maxAmountOfCutsInPath, List<StockItem> items)
        {
            DecimalPlacesLen = decimalPlacesLen;
            DecimalPlacesAngles = decimalPlacesAngles;
            StartOffset = startOffset;
            MinClampLen = minClampLen;
            BladeThickness = bladeThickness;
            IsCutPositionLeft = isCutPositionLeft;
            DistBetweenCuts = distBetweenCuts;
            MaxAmountOfCutsInPath = maxAmountOfCutsInPath;
            SetStockItems(items);
        }

        public int DecimalPlacesLen { get; set; } = 1;

        public int DecimalPlacesAngles { get; set; } = 1;

        public double StartOffset { get; set; } = 10.0;

        public double MinClampLen { get; set; } = 100.0;

        public double BladeThickness { get; set; } = 3.0;

        public bool IsCutPositionLeft { get; set; } = true;

        public double DistBetweenCuts { get; set; } = 1.0;

        public int MaxAmountOfCutsInPath { get; set; } = 99;

        public List<StockItem> GetStockItems() => stockItems;

        public void SetStockItems(List<StockItem> items) => stockItems = items ?? new List<StockItem>();

        // CutParameterParser's names (its constructor takes the values in the order above).
        public double Amount => StartOffset;

        public double TotalLength => MinClampLen;

        public double Material => BladeThickness;

        public double CutOffset => DistBetweenCuts;

        public int BatchNumber => MaxAmountOfCutsInPath;

        public int Here() => DecimalPlacesLen;

        public int Steel() => DecimalPlacesAngles;

        // CutStockOptimizer's short forms (settings keys 17 to 24 in this order).
        public int A() => DecimalPlacesLen;

        public int a() => DecimalPlacesAngles;

        public double B() => StartOffset;

        public double b() => MinClampLen;

        public double C() => BladeThickness;

        public double D() => DistBetweenCuts;

        public int d() => MaxAmountOfCutsInPath;

        public bool c() => IsCutPositionLeft;

        public List<StockItem> E() => GetStockItems();

        public void A(int value) => DecimalPlacesLen = value;

        public void a(int value) => DecimalPlacesAngles = value;

        public void A(double value) => StartOffset = value;

        public void a(double value) => MinClampLen = value;

        public void B(double value) => BladeThickness = value;

        public void b(double value) => DistBetweenCuts = value;

        public void B(int value) => MaxAmountOfCutsInPath = value;

        public void A(bool value) => IsCutPositionLeft = value;

        public void A(List<StockItem> items) => SetStockItems(items);
    }
}

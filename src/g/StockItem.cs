namespace g
{
    /// <summary>
    /// One stock entry of the cut-stock optimisation: the bars of one material (standard) and profile, their length
    /// and how many of them a run needs (Amount, written back by the optimiser). CutStockOptimizer calls the
    /// members in their short forms (A/a/B).
    /// </summary>
    public class StockItem
    {
        public string Material { get; set; } = string.Empty;

        public string Profile { get; set; } = string.Empty;

        /// <summary>The length of one stock bar.</summary>
        public double Length { get; set; }

        /// <summary>The number of bars (written back after optimisation).</summary>
        public double Amount { get; set; }

        public void A(string material) => Material = material;

        public void a(string profile) => Profile = profile;

        public void A(double length) => Length = length;

        public void a(double amount) => Amount = amount;

        public string a() => Material;

        public string B() => Profile;

        public double A() => Length;
    }
}

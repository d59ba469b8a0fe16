namespace ParameterDialogs.Layout
{
    /// <summary>The column ratios of a parameter group: 024's WeightCollection; A adds the next one.</summary>
    public class ColumnRatios : App.Commands.WeightCollection
    {
        public ColumnRatios(int count) : base(count)
        {
        }

        public void A(RatioValue ratio) => this.Add(ratio);
    }
}

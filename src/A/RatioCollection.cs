namespace A
{
    /// <summary>The column widths of a rod-connection panel's grid (024's WeightCollection).</summary>
    public class RatioCollection : App.Commands.WeightCollection
    {
        public RatioCollection(int count) : base(count)
        {
        }
    }
}

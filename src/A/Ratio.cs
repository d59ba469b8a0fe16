namespace A
{
    /// <summary>A column's share of a rod-connection panel's grid (024's Weight).</summary>
    public class Ratio : App.Commands.Weight
    {
        public Ratio(double ratio) : base(ratio)
        {
        }
    }
}

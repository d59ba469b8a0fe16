namespace ParameterDialogs.Layout
{
    /// <summary>The width ratio of one column of a parameter group: 024's Weight.</summary>
    public class RatioValue : App.Commands.Weight
    {
        public RatioValue(double ratio) : base(ratio)
        {
        }
    }
}

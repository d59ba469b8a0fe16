namespace A
{
    /// <summary>One column's share under the layout constants' name: 024's Weight.</summary>
    public class DimensionValue : App.Commands.Weight
    {
        public DimensionValue(double width) : base(width)
        {
        }
    }
}

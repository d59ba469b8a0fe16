namespace a
{
    /// <summary>One column's share of a preset panel's table: 024's Weight.</summary>
    public class ColumnWidth : App.Commands.Weight
    {
        public ColumnWidth(double width) : base(width)
        {
        }
    }
}

namespace a
{
    /// <summary>The column widths of a preset panel's table: 024's WeightCollection.</summary>
    public class ColumnWidths : App.Commands.WeightCollection
    {
        public ColumnWidths(int count) : base(count)
        {
        }
    }
}

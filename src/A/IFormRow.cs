namespace A
{
    /// <summary>One row of a preset panel's table: 024's table row.</summary>
    public interface IFormRow : App.Controls.ITableRow
    {
    }
}

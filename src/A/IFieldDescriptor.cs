namespace A
{
    /// <summary>A row a railing dialog's control group lays out: 024's ITableRow.</summary>
    public interface IFieldDescriptor : App.Controls.ITableRow
    {
    }
}

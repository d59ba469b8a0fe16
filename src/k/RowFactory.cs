namespace k
{
    /// <summary>The owner a grating preset's table is made for (as 040's GroupOwner): it holds nothing.</summary>
    public class RowFactory
    {
    }
}

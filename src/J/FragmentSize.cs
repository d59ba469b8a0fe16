namespace J
{
    /// <summary>
    /// The size of a query request. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class FragmentSize
    {
    }
}

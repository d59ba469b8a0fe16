namespace J
{
    /// <summary>
    /// The host (builder) of a model face request. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class ModelHost
    {
    }
}

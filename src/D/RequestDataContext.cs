namespace D
{
    /// <summary>
    /// The variables (data context) a request is made with. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class RequestDataContext
    {
    }
}

namespace k
{
    /// <summary>
    /// The size (owner) of a model object request. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class kD
    {
    }
}

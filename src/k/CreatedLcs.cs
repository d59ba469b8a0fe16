namespace k
{
    /// <summary>
    /// The model element a request made. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class CreatedLcs
    {
    }
}

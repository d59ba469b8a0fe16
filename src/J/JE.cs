namespace J
{
    /// <summary>
    /// The size of a named request, and the points a point builder made. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class JE
    {
    }
}

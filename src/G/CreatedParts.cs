namespace G
{
    /// <summary>
    /// The parts a geometry builder made. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class CreatedParts
    {
    }
}

namespace J
{
    /// <summary>
    /// The parts a model builder made. Named by 028's requests and results, which only carry it; it has no members.
    /// </summary>
    public class CreatedPlates
    {
    }
}

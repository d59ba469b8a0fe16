namespace G
{
    /// <summary>
    /// The orientation of the plates of a points request. Named by 028's requests, which only carry
    /// it; it has no members.
    /// </summary>
    public class PlateOrientation
    {
    }
}

namespace G
{
    /// <summary>
    /// The thickness given to a rod feature along a path.
    /// </summary>
    public class GC
    {
    }
}

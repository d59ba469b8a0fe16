namespace ModelOperations
{
    /// <summary>
    /// The index of the objects an operation works with. Named by 018's interfaces; what FragmentAssembler (out of the build) calls on it is not
    /// written yet, so it has no members.
    /// </summary>
    public class ObjectIndex
    {
    }
}

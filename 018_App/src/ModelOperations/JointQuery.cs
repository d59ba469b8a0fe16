namespace ModelOperations
{
    /// <summary>
    /// The joint (bolt) an operation applies to. Named by 018's interfaces; what FragmentAssembler (out of the build) calls on it is not
    /// written yet, so it has no members.
    /// </summary>
    public class JointQuery
    {
    }
}

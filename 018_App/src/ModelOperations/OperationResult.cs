namespace ModelOperations
{
    /// <summary>
    /// The result of a model operation on a joint. Named by 018's interfaces; what FragmentAssembler (out of the build) calls on it is not
    /// written yet, so it has no members.
    /// </summary>
    public class OperationResult
    {
    }
}

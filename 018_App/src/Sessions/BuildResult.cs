namespace Sessions
{
    /// <summary>
    /// The result of building the mating parts of a bolted connection. Named by 018's interfaces; what FragmentAssembler (out of the build) calls on it is not
    /// written yet, so it has no members.
    /// </summary>
    public class BuildResult
    {
    }
}

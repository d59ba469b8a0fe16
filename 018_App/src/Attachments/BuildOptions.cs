namespace Attachments
{
    /// <summary>
    /// How the mating parts are fixed (the fixing scheme). Named by 018's interfaces; what FragmentAssembler (out of the build) calls on it is not
    /// written yet, so it has no members.
    /// </summary>
    public class BuildOptions
    {
    }
}

namespace Sessions
{
    /// <summary>
    /// The specification a mating-part build is asked for (named by IModelBuilder; FragmentAssembler reads none of its
    /// members, so it has none).
    /// </summary>
    public class BuildSpec
    {
    }
}

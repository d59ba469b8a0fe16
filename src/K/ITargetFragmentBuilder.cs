using TFlex.Model;

namespace K
{
    /// <summary>
    /// The fragment builder of a target: by a query size and an object, or by up to four objects
    /// and the two LCS objects.
    /// </summary>
    public interface ITargetFragmentBuilder
    {
        f.BuiltFragment A(Document document, i.ModelTarget target, J.FragmentSize size, ModelObject second);

        f.BuiltFragment A(Document document, i.ModelTarget target, ModelObject primary, ModelObject tertiary, ModelObject quaternary, ModelObject first, ModelObject second);

        f.BuiltFragment A(Document document, i.ModelTarget target, ModelObject primary, ModelObject secondary, ModelObject first, ModelObject second);
    }
}

using BeamDistribution;

namespace m
{
    /// <summary>The picked nodes a row runs through.</summary>
    internal class ObjectCollectionSource : SelectableList<SelectionKind>
    {
        public ObjectCollectionSource(string label) : base(SelectionKind.Nodes, label)
        {
        }
    }
}

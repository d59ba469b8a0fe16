using System.Collections.Generic;
using BeamDistribution;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace m
{
    /// <summary>The picked edges a row runs along, each with the point it was picked at.</summary>
    internal class ObjectSource : SelectableList<SelectionKind>
    {
        public ObjectSource(string label) : base(SelectionKind.Edges, label)
        {
        }

        public Dictionary<ModelObject, BasePoint3D> FixPointCatalog { get; } = new Dictionary<ModelObject, BasePoint3D>();

        public void SetModelObjectWithPoint(ModelObject modelObject, BasePoint3D point)
        {
            // A null object is dropped silently and its point is not recorded.
            if (modelObject == null)
                return;
            Add(modelObject);
            // The indexer overwrites, so picking an object again keeps only the latest point for
            // it.
            FixPointCatalog[modelObject] = point;
        }

        public override void Clear()
        {
            base.Clear();
            // The list and the catalogue are emptied together, so no point outlives its object.
            FixPointCatalog.Clear();
        }
    }
}

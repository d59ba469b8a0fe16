/*
 * Moves a geometry node's base point onto matching topology in a fragment. The reference of the
 * current base point is resolved against the fragment. An edge result re-points the node at the
 * edge's middle point, and a vertex result at the vertex's own point. As one link of an
 * OperationBase chain, the next operation runs after this one whether or not the point moved.
 */
using NLog.Fluent;

namespace App.FragmentModel;

internal class BasePointSnapper : OperationBase
{
    public BasePointSnapper(ObjectsConverter.Localization.IModelOperation linkedObjectReferenceInitializer, NLog.ILogger logger, TopolResolver geometryPartFinder) :
        base(linkedObjectReferenceInitializer, logger, geometryPartFinder)
    {
    }

    /// <summary>
    /// Objects that are not GeometryNode3D pass through with no lookup and no change.
    /// </summary>
    protected override void Apply(TFlex.Model.ModelObject cad, TFlex.Model.Model3D.Fragment3D operation)
    {
        if (cad is TFlex.Model.Model3D.GeometryNode3D node)
        {
            // The lookup uses the base point's own reference, not the node.
            var modelTopol = resolver.Locate(
                ((TFlex.Model.Model3D.Geometry.Geometry)node.BasePoint).Reference,
                operation);

            TFlex.Model.Model3D.Geometry.ModelPoint3D modelPoint3D = null;

            if (modelTopol is TFlex.Model.Model3D.Geometry.ModelEdge modelEdge)
            {
                modelPoint3D = modelEdge.Geometry.MiddlePoint;
            }

            if (modelTopol is TFlex.Model.Model3D.Geometry.ModelVertex modelVertex)
            {
                modelPoint3D = modelVertex.Geometry.Point;
            }

            // If the resolved topology is neither an edge nor a vertex, including a null result,
            // the base point is left as it is.
            if (modelPoint3D != null)
            {
                node.BasePoint = modelPoint3D;
            }
        }
    }
}

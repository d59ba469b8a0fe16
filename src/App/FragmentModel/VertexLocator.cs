/*
 * Finds, in the first solid body of a fragment, the vertex that the vertex matcher pairs with the
 * vertex held by a topology reference. It returns null otherwise, so TopolLocatorBase.Find falls
 * back to the next locator.
 */
using NLog.Fluent;

namespace App.FragmentModel;

internal class VertexLocator : TopolLocatorBase
{
    private readonly TopolMatcher<TFlex.Model.Model3D.Geometry.ModelVertex> matcher;

    public VertexLocator(ObjectsConverter.Localization.ITopolLocator modelTopolFinder, NLog.ILogger logger, TopolMatcher<TFlex.Model.Model3D.Geometry.ModelVertex> mVertexComparer) :
        base(modelTopolFinder, logger)
    {
        matcher = mVertexComparer;
    }

    protected override TFlex.Model.Model3D.Geometry.ModelTopol Locate(TFlex.Model.Model3D.Object3D cad, TFlex.Model.Model3D.Fragment3D operation)
    {
        if (cad is TFlex.Model.Model3D.TopolReference topolReference)
        {
            if (topolReference.Topol is TFlex.Model.Model3D.Geometry.ModelVertex modelFace)
            {
                // Only body 0 is searched. A fragment that is not an Operation, or a solid that is
                // not ModelBodies, makes a cast throw.
                var body = ((TFlex.Model.Model3D.Geometry.BaseBody)((TFlex.Model.Model3D.Geometry.ModelBodies)((TFlex.Model.Model3D.Operation)operation).Geometry.Solid)[0]);
                foreach (TFlex.Model.Model3D.Geometry.BaseVertex baseFace in body.Vertices)
                {
                    // The first vertex in body.Vertices order that the matcher accepts is
                    // returned. The candidate is handed to the matcher first and the referenced
                    // vertex second.
                    if (matcher.Compare((TFlex.Model.Model3D.Geometry.ModelVertex)baseFace, modelFace))
                    {
                        return (TFlex.Model.Model3D.Geometry.ModelVertex)baseFace;
                    }
                }
            }
        }

        return null;
    }
}

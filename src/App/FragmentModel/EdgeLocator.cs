/*
 * Finds, in the first solid body of a fragment, the edge that the edge matcher pairs with the edge
 * held by a topology reference. As a TopolLocatorBase link, a null result hands the same search to
 * the next locator in the chain.
 */
using NLog.Fluent;

namespace App.FragmentModel;

internal class EdgeLocator : TopolLocatorBase
{
    private readonly TopolMatcher<TFlex.Model.Model3D.Geometry.ModelEdge> matcher;

    public EdgeLocator(ObjectsConverter.Localization.ITopolLocator modelTopolFinder, NLog.ILogger logger, TopolMatcher<TFlex.Model.Model3D.Geometry.ModelEdge> edgeMatcher) :
        base(modelTopolFinder, logger)
    {
        matcher = edgeMatcher;
    }

    protected override TFlex.Model.Model3D.Geometry.ModelTopol Locate(TFlex.Model.Model3D.Object3D cad, TFlex.Model.Model3D.Fragment3D operation)
    {
        if (cad is TFlex.Model.Model3D.TopolReference topolReference)
        {
            if (topolReference.Topol is TFlex.Model.Model3D.Geometry.ModelEdge modelEdge)
            {
                // Only body 0 of the operation's solid is searched. These casts throw
                // InvalidCastException if the fragment is not an Operation or its solid is not
                // ModelBodies, and Find then logs and rethrows that exception instead of trying
                // the next locator.
                var body = ((TFlex.Model.Model3D.Geometry.BaseBody)((TFlex.Model.Model3D.Geometry.ModelBodies)((TFlex.Model.Model3D.Operation)operation).Geometry.Solid)[0]);
                foreach (TFlex.Model.Model3D.Geometry.BaseEdge baseEdge in body.Edges)
                {
                    if (matcher.Compare((TFlex.Model.Model3D.Geometry.ModelEdge)baseEdge, modelEdge))
                    {
                        return (TFlex.Model.Model3D.Geometry.ModelEdge)baseEdge;
                    }
                }
            }
        }

        // This is reached for a non-reference, for a reference to something other than an edge,
        // and for no match alike, so callers cannot tell these cases apart.
        return null;
    }
}

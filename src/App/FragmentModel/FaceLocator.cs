/*
 * Finds, in the first solid body of a fragment, the face that the face matcher pairs with the face
 * held by a topology reference. A null result means no match, and TopolLocatorBase.Find then asks
 * the next locator.
 */
using NLog.Fluent;

namespace App.FragmentModel;

internal class FaceLocator : TopolLocatorBase
{
    private readonly TopolMatcher<TFlex.Model.Model3D.Geometry.ModelFace> matcher;

    public FaceLocator(ObjectsConverter.Localization.ITopolLocator modelTopolFinder, NLog.ILogger logger, TopolMatcher<TFlex.Model.Model3D.Geometry.ModelFace> faceMatcher) : base(modelTopolFinder, logger)
    {
        matcher = faceMatcher;
    }

    protected override TFlex.Model.Model3D.Geometry.ModelTopol Locate(TFlex.Model.Model3D.Object3D cad, TFlex.Model.Model3D.Fragment3D operation)
    {
        if (cad is TFlex.Model.Model3D.TopolReference topolReference)
        {
            if (topolReference.Topol is TFlex.Model.Model3D.Geometry.ModelFace modelFace)
            {
                // The fragment must be an Operation whose solid is ModelBodies with at least one
                // body, or a cast or the index throws. Only body 0 is searched.
                var body = ((TFlex.Model.Model3D.Geometry.BaseBody)((TFlex.Model.Model3D.Geometry.ModelBodies)((TFlex.Model.Model3D.Operation)operation).Geometry.Solid)[0]);
                foreach (TFlex.Model.Model3D.Geometry.BaseFace baseFace in body.Faces)
                {
                    // The first face in body.Faces order that the matcher accepts is returned, so
                    // enumeration order decides between several matches. Each candidate is passed
                    // to the matcher first and the referenced face second.
                    if (matcher.Compare((TFlex.Model.Model3D.Geometry.ModelFace)baseFace, modelFace))
                    {
                        return (TFlex.Model.Model3D.Geometry.ModelFace)baseFace;
                    }
                }
            }
        }

        return null;
    }
}

/*
 * Rebinds an on-surface point to the matching face in a fragment. The point's current surface
 * reference is resolved, and the point's Surface becomes that face's surface. Its U and V
 * parameters are then recomputed by parameterizing the node's 3D point on the new surface. A point
 * whose surface resolves to anything but a face keeps its surface and parameters.
 */
using NLog.Fluent;

namespace App.FragmentModel;

internal class OnSurfacePointParameterizer : OperationBase
{
    public OnSurfacePointParameterizer(ObjectsConverter.Localization.IModelOperation linkedObjectReferenceInitializer, NLog.ILogger logger, TopolResolver geometryPartFinder) :
        base(linkedObjectReferenceInitializer, logger, geometryPartFinder)
    {
    }

    protected override void Apply(TFlex.Model.ModelObject cad, TFlex.Model.Model3D.Fragment3D operation)
    {
        if (cad is TFlex.Model.Model3D.OnSurfacePoint onSurfacePoint)
        {
            // The lookup uses the reference of the surface the point currently lies on.
            var modelTopol = resolver.Locate(((TFlex.Model.Model3D.Geometry.Geometry)onSurfacePoint.Surface).Reference, operation);

            if (modelTopol is TFlex.Model.Model3D.Geometry.ModelFace modelFace)
            {
                var u = onSurfacePoint.ParameterU;
                var v = onSurfacePoint.ParameterV;
                onSurfacePoint.Surface = modelFace.Geometry.Surface;

                // Surface is reassigned before this call. The point passed in is the node's
                // geometry point, and the U and V it yields are cast to Parameter and written
                // back.
                var parameterize = ((TFlex.Model.Model3D.Geometry.BaseSurface)modelFace.Geometry.Surface).Parameterize((TFlex.Model.Model3D.Geometry.BasePoint3D)((TFlex.Model.Model3D.Node3D)onSurfacePoint).Geometry.Point);
                onSurfacePoint.ParameterU = (TFlex.Model.Parameter)parameterize.U;
                onSurfacePoint.ParameterV = (TFlex.Model.Parameter)parameterize.V;
            }
        }
    }
}

/*
 * Re-attaches an OnSurfacePoint to the face resolved from its current surface reference in the
 * fragment, then recomputes its U and V parameters on that face's surface.
 */
using NLog;
using Ninject;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Topology
{
    internal class SurfacePointParameterizer : Processing.NodeProcessorBase
    {
        public SurfacePointParameterizer(
            Names.NX migrationHandler,
            ILogger logger,
            Processing.nu topolReferenceTransformator) : base(migrationHandler, logger, topolReferenceTransformator)
        {
        }

        protected override void ApplyToNode(ModelObject kompasObject, Fragment3D fragment)
        {
            if (!(kompasObject is OnSurfacePoint onSurfacePoint))
            {
                return;
            }

            // The as cast gives null for an edge, a vertex or no match, and the point is then left
            // exactly as it was.
            var newSurface = this.topolResolver.Execute(
                onSurfacePoint.Surface.Reference,
                fragment) as ModelFace;

            if (newSurface != null)
            {
                var parameterU = onSurfacePoint.ParameterU;
                var parameterV = onSurfacePoint.ParameterV;

                // The surface is replaced first. The U and V that Parameterize returns for the
                // point's geometry position are then written back to the point.
                onSurfacePoint.Surface = newSurface.Geometry.Surface;
                var uv = newSurface.Geometry.Surface.Parameterize(onSurfacePoint.Geometry.Point);
                onSurfacePoint.ParameterU = uv.U;
                onSurfacePoint.ParameterV = uv.V;
            }
        }
    }
}

/*
 * Finds the edge in a fragment's solid that stands for the edge held by a TopolReference, serving
 * as one link of the resolver chain.
 */
using NLog;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Topology
{
    internal class EdgeTopolResolver : Processing.TopolResolverBase
    {
        private readonly Processing.nm<ModelEdge> _geometryComparer;

        public EdgeTopolResolver(
            Names.Nx migrationHandler,
            ILogger logger,
            Processing.nm<ModelEdge> geometryComparer) : base(migrationHandler, logger)
        {
            _geometryComparer = geometryComparer;
        }

        protected override ModelTopol FindMatch(Object3D potentialTopol, Fragment3D fragment)
        {
            if (potentialTopol is TopolReference topolReference
                && topolReference.Topol is ModelEdge modelEdge)
            {
                // Only the first body of the solid is searched. The first edge, in enumeration
                // order, for which _geometryComparer.A returns true is the result.
                foreach (ModelEdge edge in ((ModelBodies)fragment.Geometry.Solid)[0].Edges)
                {
                    if (this._geometryComparer.A(edge, modelEdge))
                    {
                        return edge;
                    }
                }
            }

            // Null for a non-edge reference or for no match lets the base pass the request on.
            return null;
        }
    }
}

/*
 * Finds the vertex in a fragment's solid that stands for the vertex held by a TopolReference,
 * serving as one link of the resolver chain.
 */
using NLog;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Topology
{
    internal class VertexTopolResolver : Processing.TopolResolverBase
    {
        private readonly Processing.nm<ModelVertex> _geometryComparer;

        public VertexTopolResolver(
            Names.Nx migrationHandler,
            ILogger logger,
            Processing.nm<ModelVertex> geometryComparer) : base(migrationHandler, logger)
        {
            _geometryComparer = geometryComparer;
        }

        protected override ModelTopol FindMatch(Object3D potentialTopol, Fragment3D fragment)
        {
            if (potentialTopol is TopolReference topolReference
                && topolReference.Topol is ModelVertex modelVertex)
            {
                // Only body 0 of the solid is examined. The loop returns the first vertex for
                // which _geometryComparer.A returns true.
                foreach (ModelVertex vertex in ((ModelBodies)fragment.Geometry.Solid)[0].Vertices)
                {
                    if (this._geometryComparer.A(vertex, modelVertex))
                    {
                        return vertex;
                    }
                }
            }

            // A non-vertex reference or a vertex with no match yields null, so the base class
            // tries the next resolver.
            return null;
        }
    }
}

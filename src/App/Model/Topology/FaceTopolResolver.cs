/*
 * Finds the face in a fragment's solid that stands for the face held by a TopolReference, serving
 * as one link of the resolver chain.
 */
using NLog;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Topology
{
    internal class FaceTopolResolver : Processing.TopolResolverBase
    {
        private readonly Processing.nm<ModelFace> _geometryComparer;

        public FaceTopolResolver(
            Names.Nx migrationHandler,
            ILogger logger,
            Processing.nm<ModelFace> geometryComparer) : base(migrationHandler, logger)
        {
            _geometryComparer = geometryComparer;
        }

        protected override ModelTopol FindMatch(Object3D potentialTopol, Fragment3D fragment)
        {
            if (potentialTopol is TopolReference topolReference
                && topolReference.Topol is ModelFace modelFace)
            {
                // Searches only body 0 and stops at the first face, in enumeration order, for
                // which _geometryComparer.A returns true.
                foreach (ModelFace face in ((ModelBodies)fragment.Geometry.Solid)[0].Faces)
                {
                    if (this._geometryComparer.A(face, modelFace))
                    {
                        return face;
                    }
                }
            }

            // Returned for a non-face reference or for no match, so the base class falls through
            // to the next resolver.
            return null;
        }
    }
}

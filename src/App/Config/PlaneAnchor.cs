/*
 * Holds a plane together with an origin point, both fixed at construction and exposed read-only.
 */
using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
    public class PlaneAnchor
    {

        private TFlex.Model.Model3D.Geometry.Plane plane;

        public TFlex.Model.Model3D.Geometry.Plane Plane { get { return this.plane; } }

        private TFlex.Model.Model3D.Geometry.Point3D origin;

        public TFlex.Model.Model3D.Geometry.Point3D Origin { get { return this.origin; } }

        /// <summary>
        /// Stores both arguments as given; nothing here validates them.
        /// </summary>
        public PlaneAnchor(TFlex.Model.Model3D.Geometry.Plane plane, TFlex.Model.Model3D.Geometry.Point3D origin) { this.plane = plane; this.origin = origin; }
    }
}

/*
 * An immutable pair of 3D points, a start and an end. Both are assigned in the constructor, and
 * because the setters are private, code outside the struct cannot change them.
 */
namespace Dimensioning
{
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Пара точек в 3D пространстве
    /// </summary>
    public struct Point3DPair
    {
        public Point3D Start()
        {
            return this.start;
        }

        private void Start(Point3D value)
        {
            this.start = value;
        }

        public Point3D End()
        {
            return this.end;
        }

        private void End(Point3D value)
        {
            this.end = value;
        }

        /// <summary>
        /// The first argument becomes Start and the second becomes End.
        /// </summary>
        public Point3DPair(Point3D coords, Point3D coords1)
        {
            this.start = coords;
            this.end = coords1;
        }

        private Point3D start;

        private Point3D end;
    }
}

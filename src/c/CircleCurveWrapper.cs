using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// A circle as a helper curve (049's bends measure arc angles on it and build
    /// a circle through a point from its tangent, normal, radial direction and radius).
    /// </summary>
    public class CircleCurveWrapper : C.CircleCurveHelper
    {
        private readonly CircleCurve circle;

        public CircleCurveWrapper(CircleCurve circle) : base(circle)
        {
            this.circle = circle;
        }

        /// <summary>The circle through the point with the tangent there, whose centre lies the radius against the radial direction.</summary>
        public CircleCurveWrapper(BasePoint3D point, BaseDirection tangent, BaseDirection normal, BaseDirection radial, double radius)
            : this(new CircleCurve(radius, new Point3D(point) - radial.NormalizedVector() * radius, normal, radial))
        {
        }

        public Point3D GetCenter() => circle.Center;
    }
}

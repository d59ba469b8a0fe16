using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// Projects points onto a line (an axis of the model).
    /// </summary>
    public class PointProjector
    {
        private readonly Axis axis;

        public PointProjector(Axis axis)
        {
            this.axis = axis;
        }

        /// <summary>The foot of the point on the line.</summary>
        public Point3D ProjectPoint(Point3D point) => axis.PointProjection(point);

        /// <summary>The line's direction.</summary>
        public BaseDirection GetDirection() => axis.Direction;
    }
}

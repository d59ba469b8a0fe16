using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>A direction at a point of a curve hit (049's arc bend reads a hit's tangent and normal through it).</summary>
    public class DirectedPoint
    {
        private readonly BasePoint3D point;
        private readonly BaseDirection direction;

        public DirectedPoint(BasePoint3D point, BaseDirection direction)
        {
            this.point = point;
            this.direction = direction;
        }

        /// <summary>The direction.</summary>
        public Direction GetDirection() => new Direction(direction);

    }
}

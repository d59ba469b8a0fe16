using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>A beam's axes, as 038's placement editor reads them: X along the beam (B), Y across (b), Z up (C).</summary>
    public class BeamAxes
    {
        private readonly LCSGeometry geometry;

        public BeamAxes(LCSGeometry geometry)
        {
            this.geometry = geometry;
        }

        public Direction B() => new Direction(geometry.DirectionX);

        public Direction b() => new Direction(geometry.DirectionY);

        public Direction C() => new Direction(geometry.DirectionZ);
    }
}

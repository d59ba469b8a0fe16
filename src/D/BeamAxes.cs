using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>A beam's axes, as 038's placement editor reads them: X along the beam (GetAxisX), Y across (GetAxisY), Z up (GetAxisZ).</summary>
    public class BeamAxes
    {
        private readonly LCSGeometry geometry;

        public BeamAxes(LCSGeometry geometry)
        {
            this.geometry = geometry;
        }

        public Direction GetAxisX() => new Direction(geometry.DirectionX);

        public Direction GetAxisY() => new Direction(geometry.DirectionY);

        public Direction GetAxisZ() => new Direction(geometry.DirectionZ);
    }
}

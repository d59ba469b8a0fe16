using TFlex.Model.Model3D.Geometry;

namespace F
{
    /// <summary>
    /// The mitre plane between two rods (GetPlane()).
    /// </summary>
    public class AlignmentPlane
    {
        private readonly BasePlane plane;

        public AlignmentPlane(BasePlane plane)
        {
            this.plane = plane;
        }

        public BasePlane GetPlane() => plane;
    }
}

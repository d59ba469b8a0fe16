using TFlex.Model.Model3D.Geometry;

namespace F
{
    /// <summary>
    /// The point where two rods meet (GetPoint()).
    /// </summary>
    public class AlignmentPoint
    {
        private readonly BasePoint3D point;

        public AlignmentPoint(BasePoint3D point)
        {
            this.point = point;
        }

        public BasePoint3D GetPoint() => point;
    }
}

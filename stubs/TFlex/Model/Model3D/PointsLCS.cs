// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>An LCS at a point, with its X and Y axes towards points or along directions (a point wins over a direction).</summary>
    public class PointsLCS : LCS
    {
        public PointsLCS(Document document) : base(document)
        {
        }

        public ModelPoint3D PointToOrigin { get; set; }

        public ModelPoint3D PointToAxisX { get; set; }

        public ModelPoint3D PointToAxisY { get; set; }

        public Direction DirectionToAxisX { get; set; }

        public Direction DirectionToAxisY { get; set; }

        public override LCSGeometry Geometry
        {
            get
            {
                ModelPoint3D o = PointToOrigin ?? new ModelPoint3D(0, 0, 0);
                Direction x = PointToAxisX != null ? new Direction(PointToAxisX.X - o.X, PointToAxisX.Y - o.Y, PointToAxisX.Z - o.Z) : DirectionToAxisX ?? new Direction(1, 0, 0);
                Direction y = PointToAxisY != null ? new Direction(PointToAxisY.X - o.X, PointToAxisY.Y - o.Y, PointToAxisY.Z - o.Z) : DirectionToAxisY ?? new Direction(0, 1, 0);
                return new LCSGeometry(o, x.NormalizedVector(), y.NormalizedVector());
            }
        }
    }
}

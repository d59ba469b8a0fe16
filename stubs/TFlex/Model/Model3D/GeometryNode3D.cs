// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// A 3D node at a given point; regenerating it puts its geometry at that point, shifted by its offsets and then moved
    /// by its transformations' moves (along the axes of the group's coordinate system, the world's when it has none).
    /// Offsets and moves are in the document's units, the point in the model's (metres).
    /// </summary>
    public class GeometryNode3D : Node3D
    {
        public GeometryNode3D(Document document) : base(document)
        {
        }

        public ModelPoint3D BasePoint { get; set; }

        public override void Regenerate(bool updateOnly)
        {
            if (BasePoint == null)
                return;
            Geometry.Point = BasePoint as BasePoint3D ?? new BasePoint3D(BasePoint.X, BasePoint.Y, BasePoint.Z);
            if (X == null && Y == null && Z == null && Transformations.GroupCount == 0)
                return;
            double scale = new UnitConverter(Document).Scale;
            var point = new Point3D(BasePoint.X + (X?.Value ?? 0.0) * scale, BasePoint.Y + (Y?.Value ?? 0.0) * scale, BasePoint.Z + (Z?.Value ?? 0.0) * scale);
            foreach (TransformationGroup group in Transformations.GetBaseTransfGroups())
            {
                LCSGeometry axes = group.LCS?.Geometry ?? new LCSGeometry();
                foreach (var move in group.Moves)
                {
                    BaseDirection axis = move.Key == TransformationCoordinate.X ? axes.DirectionX : move.Key == TransformationCoordinate.Y ? axes.DirectionY : axes.DirectionZ;
                    point = point + new Direction(axis).NormalizedVector() * (move.Value.Value * scale);
                }
            }
            Geometry.Point = new BasePoint3D(point.X, point.Y, point.Z);
        }

        /// <summary>The offsets of the node from its base point along X, Y and Z.</summary>
        public Parameter X { get; set; }

        public Parameter Y { get; set; }

        public Parameter Z { get; set; }
    }
}

// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D node at a given point; regenerating it puts its geometry at that point.</summary>
    public class GeometryNode3D : Node3D
    {
        public GeometryNode3D(Document document) : base(document)
        {
        }

        public ModelPoint3D BasePoint { get; set; }

        public override void Regenerate(bool full)
        {
            if (BasePoint != null)
                Geometry.Point = BasePoint as BasePoint3D ?? new BasePoint3D(BasePoint.X, BasePoint.Y, BasePoint.Z);
            if (BasePoint != null && (X != null || Y != null || Z != null))
                Geometry.Point = new BasePoint3D(BasePoint.X + (X?.Value ?? 0.0), BasePoint.Y + (Y?.Value ?? 0.0), BasePoint.Z + (Z?.Value ?? 0.0));
        }

        /// <summary>The offsets of the node from its base point along X, Y and Z.</summary>
        public Parameter X { get; set; }

        public Parameter Y { get; set; }

        public Parameter Z { get; set; }
    }
}

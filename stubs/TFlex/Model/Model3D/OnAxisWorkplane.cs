// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A workplane through a point, looking along an axis (the axis is its normal).</summary>
    public class OnAxisWorkplane : Workplane
    {
        public OnAxisWorkplane(Document document, Page page) : base(document)
        {
            Page = page;
        }

        public BasePoint3D Location { get; set; }

        public ModelAxis AxisOnWorkplane { get; set; }

        /// <summary>The plane through Location (the axis origin when none is set) with the axis as its normal.</summary>
        public override void Regenerate(bool updateOnly)
        {
            if (AxisOnWorkplane == null)
                return;
            Direction normal = new Direction(AxisOnWorkplane.Direction).NormalizedVector();
            Direction helper = System.Math.Abs(normal.Z) < 0.9 ? new Direction(0, 0, 1) : new Direction(1, 0, 0);
            Direction x = helper.CrossProduct(normal).NormalizedVector();
            Geometry.Plane = new ModelPlane(Location ?? AxisOnWorkplane.Origin, normal, x);
            Geometry.Direction = new ModelDirection { X = normal.X, Y = normal.Y, Z = normal.Z };
        }
    }
}

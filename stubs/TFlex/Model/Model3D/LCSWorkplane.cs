// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A work plane on one of the three coordinate planes of a coordinate system.</summary>
    public class LCSWorkplane : Workplane
    {
        /// <summary>Which plane of the coordinate system: its first axis is the plane's X axis, the normal follows.</summary>
        public enum OrientationType
        {
            XY,
            ZX,
            YZ,
            /// <summary>The plane of the X and Z axes, under the name another version of the callers uses.</summary>
            XZ = ZX
        }

        public LCSWorkplane(Document document) : base(document)
        {
        }

        public LCS LCS { get; set; }

        public OrientationType Orientation { get; set; }

        public bool ShowOn3D { get; set; } = true;

        public void SetUniqueName(string name)
        {
            Name = name;
        }

        /// <summary>The plane through the system's origin: XY square to Z along X, ZX square to Y along Z, YZ square to X along Y.</summary>
        public override void Regenerate(bool updateOnly)
        {
            if (LCS == null)
                return;
            LCSGeometry lcs = LCS.Geometry;
            BaseDirection normal = Orientation == OrientationType.XY ? lcs.DirectionZ : Orientation == OrientationType.ZX ? lcs.DirectionY : lcs.DirectionX;
            BaseDirection xAxis = Orientation == OrientationType.XY ? lcs.DirectionX : Orientation == OrientationType.ZX ? lcs.DirectionZ : lcs.DirectionY;
            Geometry.Plane = new ModelPlane(lcs.Origin, normal, xAxis) { Owner = this };
            Geometry.Direction = new ModelDirection(normal);
        }
    }
}

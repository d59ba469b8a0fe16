using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace e
{
    /// <summary>
    /// The frame a railing part is placed in: 056's App.Config.CoordinateSystem (made from a coordinate system, or from
    /// an origin, an X and a Y direction and the plane scale), under the names the railing code calls it by:
    /// RotateX/Y/Z and a(angle) (about X, the part's own axis) turn it in degrees, E()/Update()/Refresh() rebuild its
    /// planes and axes, GetDirection() its X direction.
    /// </summary>
    public class LcsFrame : App.Config.CoordinateSystem
    {
        public LcsFrame(LCS lcs) : base(lcs)
        {
        }

        public LcsFrame(Point3D origin, Direction xDirection, Direction yDirection, double multiplier) : base(origin, xDirection, yDirection, multiplier)
        {
        }

        public void a(double angle) => RotateAroundX(angle);

        public void RotateX(double angle) => RotateAroundX(angle);

        public void RotateY(double angle) => RotateAroundY(angle);

        public void RotateZ(double angle) => RotateAroundZ(angle);

        public void E() => RebuildPlanesAndAxes();

        public void Update() => RebuildPlanesAndAxes();

        public void Refresh() => RebuildPlanesAndAxes();

        public Direction GetDirection() => DirectionX;
    }
}

using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The direction a beam on a path turns its section by: a coordinate system's
    /// Z axis, a work plane's normal, a picked edge's or axis's line, a direction object's own; none for anything else.
    /// </summary>
    internal static class RalreRioObjectFinder
    {
        public static BaseDirection FindDirection(ModelObject holder, Document document, Path3D path)
        {
            switch (holder)
            {
                case LCS lcs:
                    return lcs.Geometry.DirectionZ;
                case Workplane workplane:
                    return workplane.Geometry?.Plane?.Normal;
                case TopolReference reference when reference.Topol is ModelEdge edge && edge.Curve is LineCurve line:
                    return line.Line?.Direction;
            }
            return null;
        }
    }
}

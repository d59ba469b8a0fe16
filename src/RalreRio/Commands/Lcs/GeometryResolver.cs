using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.RalreRio.Shared.Classes;

namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// Geometry behind the placement command's picked objects: a reference
    /// coordinate system's own system, the direction an object gives (a coordinate system's axis, a node's or LCS's Z,
    /// a vertex none), or null.
    /// </summary>
    public static class GeometryResolver
    {
        public static LCS Resolve(LCS lcs) => lcs;

        /// <summary>The direction an object gives: a coordinate system's Z axis; anything else gives none.</summary>
        public static object Resolve(Object3D modelObject) => modelObject is LCS lcs ? lcs.Geometry.DirectionZ : null;

        public static BaseDirection GetDirection(Object3D modelObject, LCSOrientation orientation)
        {
            if (modelObject is LCS lcs)
            {
                switch (orientation)
                {
                    case LCSOrientation.YAxis:
                        return lcs.Geometry.DirectionY;
                    case LCSOrientation.ZAxis:
                        return lcs.Geometry.DirectionZ;
                    default:
                        return lcs.Geometry.DirectionX;
                }
            }
            if (modelObject is TopolReference reference && reference.Topol is ModelEdge edge && edge.Geometry.LineDirection != null)
                return edge.Geometry.LineDirection;
            return null;
        }
    }
}

using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace H
{
    /// <summary>
    /// Geometry of the objects the point/LCS tool places at.
    /// </summary>
    internal static class GeometryHelper
    {
        /// <summary>
        /// A coordinate system of the document in place of a fragment's referenced one: at its origin, with its axes.
        /// </summary>
        public static LCS CopyLcs(LCS reference)
        {
            var lcs = new PointsLCS(reference.Document)
            {
                PointToOrigin = reference.Geometry.Origin,
                DirectionToAxisX = reference.Geometry.DirectionX,
                DirectionToAxisY = reference.Geometry.DirectionY
            };
            lcs.Regenerate(false);
            return lcs;
        }

        /// <summary>
        /// The direction an object runs in: a path's at its start (a coordinate system's X axis); null for an object
        /// without one.
        /// </summary>
        public static ModelDirection GetDirection(Object3D owner)
        {
            if (owner is LCS lcs)
                return lcs.Geometry.DirectionX;
            if (owner is Path3D path)
            {
                var line = new BeamDistribution.PathOperation(path);
                Direction tangent = line.GetTangent(0);
                return tangent == null ? null : new ModelDirection(tangent);
            }
            return null;
        }
    }
}

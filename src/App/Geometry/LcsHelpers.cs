using TFlex.Model.Model3D;

namespace App.Geometry
{
    public static class LcsHelpers
    {
        /// <summary>
        /// A coordinate system of the model with the origin and axes of the given one (for
        /// instance one of a fragment's source, seen from the model); null for null.
        /// </summary>
        public static PointsLCS CreatePointsLcs(LCS lcs)
        {
            if (lcs == null)
                return null;
            return new PointsLCS(lcs.Document)
            {
                PointToOrigin = lcs.Geometry.Origin,
                DirectionToAxisX = lcs.Geometry.DirectionX,
                DirectionToAxisY = lcs.Geometry.DirectionY
            };
        }
    }
}

using TFlex.Model.Model3D;

namespace H
{
    /// <summary>
    /// Gives the coordinate system a converted object is placed at as a PointsLCS:
    /// a PointsLCS as it is, any other one as a PointsLCS with its origin and axes.
    /// </summary>
    internal static class LcsConverter
    {
        public static PointsLCS ToPointsLcs(LCS lcs)
        {
            if (lcs == null || lcs is PointsLCS)
            {
                return (PointsLCS)lcs;
            }
            var copy = new PointsLCS(lcs.Document)
            {
                PointToOrigin = lcs.Geometry.Origin,
                DirectionToAxisX = lcs.Geometry.DirectionX,
                DirectionToAxisY = lcs.Geometry.DirectionY
            };
            copy.Regenerate(false);
            return copy;
        }
    }
}

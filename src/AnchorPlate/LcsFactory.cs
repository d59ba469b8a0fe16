using TFlex.Model;
using TFlex.Model.Model3D;

namespace AnchorPlate
{
    /// <summary>
    /// Makes a plate's own LCS from another one: an LCS by points in the LCS's
    /// document at its origin, with its axes' directions. Null for no LCS.
    /// </summary>
    internal static class LcsFactory
    {
        public static PointsLCS CreateCopy(LCS lcs)
        {
            if (lcs == null)
                return null;
            Document document = lcs.Document ?? TFlex.Application.ActiveDocument;
            var copy = new PointsLCS(document)
            {
                PointToOrigin = new TFlex.Model.Model3D.Geometry.ModelPoint3D(lcs.Geometry.Origin.X, lcs.Geometry.Origin.Y, lcs.Geometry.Origin.Z),
                DirectionToAxisX = lcs.Geometry.DirectionX,
                DirectionToAxisY = lcs.Geometry.DirectionY,
            };
            copy.Regenerate(false);
            return copy;
        }
    }
}

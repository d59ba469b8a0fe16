using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// The LCS a connector part is fixed to, made of a found connector LCS (the connector builder fixes its fragments to
    /// it and hides it): 004's LcsFactory.CreateCopy, an LCS by points at the same origin with the same axes.
    /// </summary>
    internal static class PointsLcsHelper
    {
        public static PointsLCS A(LCS lcs) => AnchorPlate.LcsFactory.CreateCopy(lcs);
    }
}

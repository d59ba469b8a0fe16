using App.Controls;
using TFlex.Model.Model3D;

namespace e
{
    /// <summary>A points-based copy of a connector's coordinate system (it is 024's ConnectorTransforms.ToPointsLcs).</summary>
    public static class ConnectorPoints
    {
        public static PointsLCS Create(LCS lcs) => ConnectorTransforms.ToPointsLcs(lcs);
    }
}

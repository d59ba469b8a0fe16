using TFlex.Model;
using TFlex.Model.Model3D;

namespace BeamOnPathFavorites
{
    /// <summary>The document's main coordinate system: 000_Shared's UnitScale.GetMainLcs.</summary>
    internal static class FindFactory
    {
        public static LCS FindLCS(Document document) => a.UnitScale.GetMainLcs(document);
    }
}

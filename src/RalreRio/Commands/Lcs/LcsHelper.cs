using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace RalreRio.Commands.Lcs
{
    /// <summary>The document's active coordinate system, as the placement command takes it: its first one, else the world's.</summary>
    public static class LcsHelper
    {
        public static LCS GetActiveLcs(Document document) => Document3D.GetLCSs(document).FirstOrDefault() ?? new LCS(document);
    }
}

using J;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace K
{
    /// <summary>
    /// The parameters of a corrugated tube placed at an LCS.
    /// </summary>
    public class LcsCorrotubeParameters : CorrotubeParametersBase
    {
        public LcsCorrotubeParameters(Document document, ModelHost host, LCS lcs)
        {
            Document = document;
            Host = host;
            Lcs = lcs;
        }

        public Document Document { get; }

        public ModelHost Host { get; }

        public LCS Lcs { get; }
    }
}

using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.ExternalImport
{
    /// <summary>A request to make the plug-in's label of an imported one: the document, the label's settings and the coordinate system it sits at.</summary>
    internal class LookupRequest
    {
        public LookupRequest(Document document, LabelSettings settings, LCS lcs)
        {
            Document = document;
            Settings = settings;
            Lcs = lcs;
        }

        public Document Document { get; }

        public LabelSettings Settings { get; }

        public LCS Lcs { get; }
    }
}

// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>How a document is opened.</summary>
    public class OpenDocumentOptions
    {
        public bool ForceNewObject { get; set; }

        public bool Visible { get; set; } = true;

        public bool ReadOnly { get; set; }
    }
}

// Stand-in of the CAD host's API (see README).
namespace TFlex
{
    /// <summary>The host application: the active document and new documents.</summary>
    public static class Application
    {
        public static TFlex.Model.Document ActiveDocument { get; set; }

        /// <summary>A new document from a prototype file; the stand-in reads no file, and the new document becomes the active one.</summary>
        public static TFlex.Model.Document NewDocument(string prototypePath, bool visible)
        {
            ActiveDocument = new TFlex.Model.Document();
            return ActiveDocument;
        }

        /// <summary>A new blank document, which becomes the active one.</summary>
        public static TFlex.Model.Document NewDocument(bool model3D, bool visible)
        {
            ActiveDocument = new TFlex.Model.Document();
            return ActiveDocument;
        }
    }
}

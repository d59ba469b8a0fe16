// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A link from a document to a file.</summary>
    public class FileLink : ModelObject, System.IDisposable
    {
        public FileLink(Document document, string filePath) : base(document)
        {
            FilePath = filePath;
        }

        public FileLink(Document document, string filePath, bool relative) : this(document, filePath)
        {
        }

        public string FilePath { get; }

        /// <summary>Releases the link object (the document keeps what was made from it).</summary>
        public void Dispose()
        {
        }
    }
}

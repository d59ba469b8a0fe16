using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// The objects of a document the converter measures and scales against (written from its
    /// callers).
    /// </summary>
    internal static class DocumentProvider
    {
        /// <summary>The object measurements of the document are taken against: its first coordinate system; null when it has none.</summary>
        public static object GetReferenceObject(Document document)
        {
            return document?.GetObjects().OfType<LCS>().FirstOrDefault();
        }
    }
}

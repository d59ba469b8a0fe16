using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// The objects of a document the converter measures and scales against.
    /// </summary>
    internal static class DocumentProvider
    {
        /// <summary>The object measurements of the document are taken against: its first coordinate system; null when it has none.</summary>
        public static object GetReferenceObject(Document document)
        {
            return document?.GetObjects().OfType<LCS>().FirstOrDefault();
        }

        /// <summary>The document's length unit in millimetres, by which part offsets are divided so that they compare across documents (1 for a document in millimetres).</summary>
        public static double GetLengthUnitScale(Document document)
        {
            return document?.LengthUnitScale ?? 1.0;
        }

        /// <summary>The first object selected in the document; null when nothing is.</summary>
        public static object GetSelectedObject(Document document)
        {
            return document?.Selection?.GetAllObjects().FirstOrDefault();
        }

        /// <summary>True when the document has a variable of that name.</summary>
        public static bool HasVariable(Document document, string name)
        {
            return document?.FindVariable(name) != null;
        }

        /// <summary>The document's first object group of that name; null when it has none.</summary>
        public static Model3DObjectGroup FindGroup(Document document, string name)
        {
            return document.GetObjects().OfType<Model3DObjectGroup>().FirstOrDefault(group => group.Name == name);
        }

        /// <summary>The document's object groups whose names begin with the text.</summary>
        public static System.Collections.Generic.IEnumerable<Model3DObjectGroup> FindGroups(Document document, string prefix)
        {
            return document.GetObjects().OfType<Model3DObjectGroup>().Where(group => group.Name != null && group.Name.StartsWith(prefix, System.StringComparison.Ordinal));
        }
    }
}

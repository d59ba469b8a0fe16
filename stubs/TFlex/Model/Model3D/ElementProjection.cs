// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>A projection of 3D elements on a page.</summary>
    public class ElementProjection : SimpleDrawingProjection
    {
        public ElementProjection(Document document) : base(document)
        {
        }

        /// <summary>A new projection in the document, on the given page.</summary>
        public static ElementProjection CreateLegacy(Document document, Page page)
        {
            return new ElementProjection(document) { Page = page };
        }
    }
}

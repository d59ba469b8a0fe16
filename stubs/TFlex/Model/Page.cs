// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    public class Page : ModelObject
    {
        public Page(Document document) : base(document)
        {
        }

        /// <summary>A new page in the document of the given page.</summary>
        public Page(Page page) : base(page.Document)
        {
        }

        public PageType PageType { get; set; }
    }
}

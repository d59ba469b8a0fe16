using System.Linq;
using TFlex.Model;

namespace b
{
    /// <summary>
    /// Reads the outline of a profile from a page of its document.
    /// </summary>
    public static class OutlineBuilder
    {
        /// <summary>The outlines of the page; the filter, when given, picks which of them are kept.</summary>
        public static c.Outline2 Build(Document document, Page page, System.Func<TFlex.Model.Model2D.Outline, bool> filter)
        {
            return new c.Outline2(document.GetOutlines().Where(o => o.Page == page && (filter == null || filter(o))).ToList());
        }
    }
}

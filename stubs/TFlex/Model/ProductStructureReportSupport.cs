// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model2D;

namespace TFlex.Model
{
    /// <summary>The host's support for reports made from a template document.</summary>
    public static class ProductStructureReportSupport
    {
        /// <summary>
        /// Copies the template's first rich text (its text and tables) onto a new page of the target; null when the
        /// template has none.
        /// </summary>
        public static RichText CopyReportTemplateIntoDocument(Document target, Document template)
        {
            RichText source = template?.GetObjects().OfType<RichText>().FirstOrDefault();
            if (target == null || source == null)
                return null;
            var page = new Page(target) { Name = "" };
            var copy = new RichText(target) { Page = page };
            var tablesAt = new Dictionary<int, Table>();
            for (Table? table = source.GetFirstTable(); table.HasValue; table = source.GetNextTable(table.Value))
                tablesAt[source.GetTablePosition(table.Value)] = table.Value;
            string text = source.TextValue;
            copy.CursorPosition = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (tablesAt.TryGetValue(i, out Table table))
                    copy.InsertCopyOfTable(table);
                else
                    copy.InsertText(text[i].ToString());
            }
            return copy;
        }
    }
}

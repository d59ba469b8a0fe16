using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TFlex.Model;

namespace Configuration
{
    /// <summary>
    /// Looks parts up in the bolt-connection catalogue and reads a part's choices from its library document:
    /// the lengths and the variants are the value lists of the document's length and
    /// variant variables (the same variables the window sets before it reads a part's derived sizes).
    /// </summary>
    internal static class CatalogLookup
    {
        /// <summary>The catalogue part the folder tree's selection names, or null.</summary>
        public static CatalogItem Find(string folder, string name)
        {
            return DataService.GetInstance().GetCatalog().Load<CatalogItem>(StringTable.TableString108())
                .FirstOrDefault(item => item.GetName() == name && (string.IsNullOrEmpty(folder) || item.GetFolder() == folder));
        }

        /// <summary>The variants the part comes in (the variant variable's list); null without a document.</summary>
        public static List<string> GetVariants(Document document, double length)
        {
            return document == null ? null : ValueList(document, StringTable.TableString129());
        }

        /// <summary>
        /// The lengths the part comes in that reach through a pack of the given thickness (the length variable's list,
        /// in order); null without a document.
        /// </summary>
        public static List<double> GetLengths(Document document, double thickness, ConnectorFamilyType familyType)
        {
            if (document == null)
                return null;
            return Lengths(document).Where(length => length >= thickness).ToList();
        }

        /// <summary>The longest length the part comes in; 0 when it lists none.</summary>
        public static double GetMaxLength(Document document)
        {
            List<double> lengths = document == null ? new List<double>() : Lengths(document);
            return lengths.Count > 0 ? lengths.Max() : 0d;
        }

        private static List<double> Lengths(Document document)
        {
            var lengths = new List<double>();
            foreach (string text in ValueList(document, StringTable.TableString130()))
            {
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double length))
                    lengths.Add(length);
            }
            return lengths;
        }

        private static List<string> ValueList(Document document, string variableName)
        {
            var values = new List<string>();
            Variable variable = document.FindVariable(variableName);
            if (variable == null)
                return values;
            for (int index = 0; index < variable.ValueListCount; index++)
                values.Add(variable.GetValueListString(index));
            return values;
        }
    }
}

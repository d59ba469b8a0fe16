using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace e
{
    /// <summary>
    /// Sizes from a library catalogue (AssemblyModelBuilder adds a post's and the
    /// platform's catalogue sizes to a connector's length). The values of the named column of the catalogue's tables are
    /// taken: LookupValue gives the smallest one not below the size, LookupOffset the largest one not above it; a missing
    /// catalogue or column gives 0.
    /// </summary>
    public static class PartCatalog
    {
        public static double LookupValue(string file, string column, double size)
        {
            List<double> values = ReadColumn(file, column);
            return values.Where(value => value >= size).DefaultIfEmpty(values.LastOrDefault()).First();
        }

        public static double LookupOffset(string file, string column, double size)
        {
            List<double> values = ReadColumn(file, column);
            return values.Where(value => value <= size).DefaultIfEmpty(values.FirstOrDefault()).Last();
        }

        private static List<double> ReadColumn(string file, string column)
        {
            var values = new List<double>();
            using (var library = new LibraryFile(file))
            {
                if (!library.Exists)
                    return values;
                Document catalog = TFlex.Application.OpenDocument(library.Path, false, true);
                if (catalog == null)
                    return values;
                foreach (InternalDatabase table in catalog.GetDatabases().OfType<InternalDatabase>())
                {
                    int index = DatabaseColumns.IndexOf(table, column);
                    if (index == -1)
                        continue;
                    for (int row = 0; row < table.GetRecordCount(); row++)
                        values.Add(table.GetRealValue(index, row));
                }
                catalog.Close();
            }
            values.Sort();
            return values;
        }
    }
}

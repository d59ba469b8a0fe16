// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.CadReportGenerator
{
    /// <summary>A row of a report being generated: the product structure it comes from and its values by column name.</summary>
    public class ItemInfo
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public ItemInfo(ProductStructureInfo psInfo)
        {
            PSInfo = psInfo;
        }

        public ProductStructureInfo PSInfo { get; }

        /// <summary>The value of a column; a column with no value yet is empty.</summary>
        public virtual string this[string column]
        {
            get { return values.TryGetValue(column, out string value) ? value : string.Empty; }
            set { values[column] = value; }
        }

        public virtual object GetValue(string column) => this[column];
    }
}

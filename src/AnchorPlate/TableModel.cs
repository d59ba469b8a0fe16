using System.Collections.Generic;

namespace AnchorPlate
{
    /// <summary>
    /// The rows a table (ChoiceGroup) shows, in order. Its callers create it empty
    /// and hand it to the table.
    /// </summary>
    public class TableModel
    {
        public List<GridRow> Rows { get; } = new List<GridRow>();
    }
}

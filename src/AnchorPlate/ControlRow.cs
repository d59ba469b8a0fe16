using System.Collections.Generic;

namespace AnchorPlate
{
    /// <summary>
    /// A table row made of cells, one a column (a title, a label, an input ...).
    /// </summary>
    public class ControlRow : GridRow
    {
        private readonly List<CellItem> cells;

        public ControlRow(CellItem[] cells)
        {
            this.cells = new List<CellItem>(cells);
        }

        public override IList<CellItem> GetCells() => cells;
    }
}

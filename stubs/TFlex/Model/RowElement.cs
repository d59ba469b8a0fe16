// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>A row of a product structure: its cells by column id; its parents are the objects it stands for.</summary>
    public class RowElement : ModelObject
    {
        private readonly Dictionary<Guid, RowElementCell> cells = new Dictionary<Guid, RowElementCell>();

        public RowElement(ProductStructure structure) : base(structure?.Document)
        {
            structure?.AddRow(this);
        }

        /// <summary>The cell of a column; a column with no value yet has an empty cell.</summary>
        public RowElementCell GetCell(Guid column)
        {
            if (!cells.TryGetValue(column, out RowElementCell cell))
            {
                cell = new RowElementCell();
                cells[column] = cell;
            }
            return cell;
        }
    }
}

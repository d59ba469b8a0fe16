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
            ProductStructure = structure;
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

        /// <summary>The product structure the row belongs to.</summary>
        public ProductStructure ProductStructure { get; }

        /// <summary>The row this row stands under (a part's row under its assembly's row); null at the top.</summary>
        public RowElement ParentRowElement { get; set; }

        /// <summary>The row's position cell.</summary>
        public RowElementCell Position { get; } = new RowElementCell();

        /// <summary>The path of the fragment file the row was taken from; null for a row of the document itself.</summary>
        public string SourceFragmentPath { get; set; }

        /// <summary>The ids of the fragments the row was taken through, outermost first.</summary>
        public System.Collections.Generic.List<ObjectId> SourceFragmentIdChain { get; } = new System.Collections.Generic.List<ObjectId>();

        public ObjectId[] GetSourceFragmentIdChain(bool byIndexes) => SourceFragmentIdChain.ToArray();
    }
}

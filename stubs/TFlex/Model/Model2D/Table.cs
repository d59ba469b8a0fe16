// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Text;

namespace TFlex.Model.Model2D
{
    /// <summary>A handle of one table inside a rich text: its cells keep their text and their rectangle on the page.</summary>
    public struct Table
    {
        internal Table(Cells cells)
        {
            this.cells = cells;
        }

        private readonly Cells cells;

        internal Cells Data => cells;

        /// <summary>The cells of one table, in reading order.</summary>
        internal class Cells
        {
            public readonly List<StringBuilder> Texts = new List<StringBuilder>();

            public readonly List<TFlex.Drawing.Rectangle> Rectangles = new List<TFlex.Drawing.Rectangle>();

            public Cells Copy()
            {
                var copy = new Cells();
                foreach (var text in Texts) copy.Texts.Add(new StringBuilder(text.ToString()));
                copy.Rectangles.AddRange(Rectangles);
                return copy;
            }
        }

        public int CellCount => cells.Texts.Count;

        public string GetCellText(uint cell) => cells.Texts[(int)cell].ToString();

        public TFlex.Drawing.Rectangle GetCellRectangle(uint cell) => cells.Rectangles[(int)cell];

        /// <summary>Empties the cell's text.</summary>
        public void Clear(uint cell)
        {
            cells.Texts[(int)cell].Clear();
        }

        /// <summary>Inserts text into a cell at a character position.</summary>
        public void InsertText(uint cell, int position, string text)
        {
            cells.Texts[(int)cell].Insert(position, text);
        }
    }
}

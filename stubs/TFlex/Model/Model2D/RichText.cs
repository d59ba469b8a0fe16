// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Text;

namespace TFlex.Model.Model2D
{
    /// <summary>
    /// A formatted text object of a drawing page: its characters, with tables standing in it; each table
    /// takes one character place (its anchor), so positions count tables too. Edits go at the cursor or
    /// replace the selection.
    /// </summary>
    public class RichText : Object2D
    {
        /// <summary>The character that stands for a table in the text.</summary>
        private const char TableAnchor = '\uFFFC';

        private readonly StringBuilder text = new StringBuilder();

        /// <summary>The tables in the order of their anchors in the text.</summary>
        private readonly List<Table.Cells> tables = new List<Table.Cells>();

        private int selectionStart = -1;
        private int selectionEnd = -1;

        public RichText(Document document) : base(document)
        {
        }

        /// <summary>The stand-in lays out no text, so the box is empty, at the page's origin.</summary>
        public override TFlex.Drawing.Rectangle BoundRect => new TFlex.Drawing.Rectangle(0, 0, 0, 0);

        public bool AutoUpdate { get; set; } = true;

        public void BeginEdit()
        {
        }

        public void EndEdit()
        {
        }

        public int CursorPosition { get; set; }

        public uint TextLength => (uint)text.Length;

        /// <summary>The plain text; a table's place reads as its anchor character.</summary>
        public string TextValue => text.ToString();

        /// <summary>The characters from one position to another, both included.</summary>
        public string GetText(int from, int to) => to < from ? string.Empty : text.ToString(from, to - from + 1);

        public void SetCursor(PositionProperties position)
        {
            CursorPosition = position == PositionProperties.After ? text.Length : 0;
        }

        /// <summary>Selects the characters from one position to another, both included.</summary>
        public void SetSelection(int from, int to)
        {
            selectionStart = from;
            selectionEnd = to;
        }

        public void Deselect()
        {
            selectionStart = selectionEnd = -1;
        }

        /// <summary>Deletes the selected characters and the tables anchored among them; the cursor goes to where they stood.</summary>
        public void Delete()
        {
            if (selectionStart < 0 || selectionEnd < selectionStart) return;
            int from = System.Math.Max(0, selectionStart);
            int to = System.Math.Min(text.Length - 1, selectionEnd);
            if (to >= from)
            {
                int first = AnchorsBefore(from);
                int count = AnchorsBefore(to + 1) - first;
                tables.RemoveRange(first, count);
                text.Remove(from, to - from + 1);
            }
            CursorPosition = from;
            Deselect();
        }

        /// <summary>Inserts text at the cursor, which then stands after it.</summary>
        public void InsertText(string value)
        {
            text.Insert(CursorPosition, value);
            CursorPosition += value.Length;
        }

        /// <summary>Inserts a copy of a table (its cells' texts and rectangles) at the cursor.</summary>
        public Table InsertCopyOfTable(Table table)
        {
            var copy = table.Data.Copy();
            tables.Insert(AnchorsBefore(CursorPosition), copy);
            text.Insert(CursorPosition, TableAnchor);
            CursorPosition++;
            return new Table(copy);
        }

        public Table? GetFirstTable() => tables.Count > 0 ? new Table(tables[0]) : (Table?)null;

        public Table? GetNextTable(Table table)
        {
            int index = tables.IndexOf(table.Data);
            return index >= 0 && index + 1 < tables.Count ? new Table(tables[index + 1]) : (Table?)null;
        }

        public Table GetTableByIndex(uint index) => new Table(tables[(int)index]);

        /// <summary>The position of the table's anchor in the text; -1 for a table not in this text.</summary>
        public int GetTablePosition(Table table)
        {
            int index = tables.IndexOf(table.Data);
            if (index < 0) return -1;
            for (int i = 0, seen = 0; i < text.Length; i++)
            {
                if (text[i] != TableAnchor) continue;
                if (seen++ == index) return i;
            }
            return -1;
        }

        private int AnchorsBefore(int position)
        {
            int count = 0;
            for (int i = 0; i < position && i < text.Length; i++)
            {
                if (text[i] == TableAnchor) count++;
            }
            return count;
        }
    }
}

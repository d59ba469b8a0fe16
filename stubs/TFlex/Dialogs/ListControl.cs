// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>A list of rows with column headers; the rows selected are kept, and setting them raises SelectionChanged.</summary>
    public class ListControl : BaseControl
    {
        private readonly string[] headers;
        private readonly List<string[]> rows = new List<string[]>();
        private List<int> selectedRows = new List<int>();

        public ListControl(string name, int rowCount, int columnCount)
        {
            Name = name;
            headers = new string[columnCount];
        }

        public string Name { get; }

        public event EventHandler<ListControlSelectionChangedEventArgs> SelectionChanged;

        public void SetHeader(int column, string text) => headers[column] = text;

        public string GetHeader(int column) => headers[column];

        public int RowCount => rows.Count;

        public void Clear()
        {
            rows.Clear();
            selectedRows.Clear();
        }

        public int AddRow(params string[] cells)
        {
            rows.Add(cells);
            return rows.Count - 1;
        }

        public string GetCell(int row, int column) => rows[row][column];

        public IList<int> SelectedRows
        {
            get => selectedRows;
            set
            {
                selectedRows = new List<int>(value ?? new int[0]);
                SelectionChanged?.Invoke(this, new ListControlSelectionChangedEventArgs());
            }
        }
    }
}

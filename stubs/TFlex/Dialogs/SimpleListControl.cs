// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>
    /// The host's list control: rows of cells under column headers, the rows the user selected (SelectedRows, which
    /// the code may set too) and the selection change the user makes (RaiseSelectionChanged, as the host raises it).
    /// </summary>
    public class SimpleListControl : BaseControl
    {
        private readonly List<List<object>> rows = new List<List<object>>();

        public SimpleListControl(string name, int rowCount, int columnCount) : base(name)
        {
            ColumnCount = columnCount;
            Headers = new string[columnCount];
            for (int i = 0; i < rowCount; i++)
                rows.Add(new List<object>());
        }

        public int ColumnCount { get; }

        public string[] Headers { get; }

        public int RowCount => rows.Count;

        public List<int> SelectedRows { get; } = new List<int>();

        public List<double> WidthCoefficients { get; private set; } = new List<double>();

        public ControlLockBehavior LockBehavior { get; set; }

        public double MinHeight { get; set; }

        public event EventHandler<ListControlSelectionChangedEventArgs> SelectionChanged;

        public IReadOnlyList<object> GetRowContent(int row) => rows[row];

        public void SetHeader(int column, string text) => Headers[column] = text;

        public void SetRowContent(int row, List<object> content) => rows[row] = new List<object>(content);

        public void AddRow(List<object> content) => rows.Add(new List<object>(content));

        public void RemoveRows(int start, int count) => rows.RemoveRange(start, count);

        public void SetWidthCoefficients(List<double> coefficients) => WidthCoefficients = new List<double>(coefficients);

        /// <summary>The user selects these rows (as the host does on a click in the list).</summary>
        public void RaiseSelectionChanged(params int[] selectedRows)
        {
            SelectedRows.Clear();
            SelectedRows.AddRange(selectedRows);
            SelectionChanged?.Invoke(this, new ListControlSelectionChangedEventArgs());
        }
    }
}

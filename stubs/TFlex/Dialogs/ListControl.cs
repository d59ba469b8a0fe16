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

        public int RowCount => rows.Count;

        public int AddRow(params string[] cells)
        {
            rows.Add(cells);
            return rows.Count - 1;
        }

        /// <summary>A row of values (shown as text), as 006's section list adds them.</summary>
        public int AddRow(List<object> cells) => AddRow(Texts(cells));

        /// <summary>Sets a row's values; the row after the last is added.</summary>
        public void SetRowContent(int row, List<object> cells)
        {
            if (row == rows.Count)
                rows.Add(Texts(cells));
            else
                rows[row] = Texts(cells);
        }

        public void RemoveRows(int first, int count) => rows.RemoveRange(first, count);

        public List<double> WidthCoefficients { get; private set; }

        public void SetWidthCoefficients(List<double> coefficients) => WidthCoefficients = coefficients;

        public ControlLockBehavior LockBehavior { get; set; }

        public double MinHeight { get; set; }

        /// <summary>The list's data: a cell's value changed by row, column and role.</summary>
        public ListControlModel Model => new ListControlModel(rows);

        internal static string Text(object cell) => Convert.ToString(cell, System.Globalization.CultureInfo.InvariantCulture);

        private static string[] Texts(List<object> cells) => cells.ConvertAll(Text).ToArray();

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

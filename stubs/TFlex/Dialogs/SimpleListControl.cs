// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>
    /// A list of rows and columns: each cell keeps the content or icon set on it; the selected row and clicks on icons are
    /// reported by its events (raised by SelectRow and ClickIcon, as the user does it). It is also filled a row at a time
    /// under column headers, with the rows the user selected (SelectedRows, which the code may set too; the user's
    /// selection of several rows is RaiseSelectionChanged).
    /// </summary>
    public class SimpleListControl : BaseControl
    {
        private readonly Dictionary<KeyValuePair<int, int>, object> contents = new Dictionary<KeyValuePair<int, int>, object>();

        private readonly Dictionary<KeyValuePair<int, int>, Icon> icons = new Dictionary<KeyValuePair<int, int>, Icon>();

        public SimpleListControl()
        {
        }

        public SimpleListControl(string name, int rowCount, int columnCount) : base(name)
        {
            RowCount = rowCount;
            ColumnCount = columnCount;
            Headers = new string[columnCount];
        }

        public string[] Headers { get; private set; } = new string[0];

        public List<int> SelectedRows { get; } = new List<int>();

        public ControlLockBehavior LockBehavior { get; set; }

        public double MinHeight { get; set; }

        public void SetHeader(int column, string text) => Headers[column] = text;

        public void SetRowContent(int row, List<object> content)
        {
            for (int column = 0; column < content.Count; column++)
                SetContent(row, column, content[column]);
        }

        public void AddRow(List<object> content)
        {
            RowCount++;
            SetRowContent(RowCount - 1, content);
        }

        /// <summary>Removes rows, the ones below moving up.</summary>
        public void RemoveRows(int start, int count)
        {
            for (int row = start; row < RowCount; row++)
                for (int column = 0; column < ColumnCount; column++)
                {
                    var below = new KeyValuePair<int, int>(row + count, column);
                    var here = new KeyValuePair<int, int>(row, column);
                    if (contents.TryGetValue(below, out object content))
                        contents[here] = content;
                    else
                        contents.Remove(here);
                }
            RowCount -= count;
        }

        public void SetWidthCoefficients(List<double> coefficients) => WidthCoefficients = coefficients.ToArray();

        public int RowCount { get; set; }

        public int ColumnCount { get; set; }

        public int SelectedRow { get; private set; } = -1;

        public double[] WidthCoefficients { get; private set; } = new double[0];

        public GridLinesVisibility GridLinesVisibility { get; set; }

        public event EventHandler<ListControlSelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<ListControlIconClickedEventArgs> IconClicked;

        public void SetWidthCoefficients(double[] coefficients) => WidthCoefficients = coefficients;

        public object GetContent(int row, int column) => contents.TryGetValue(new KeyValuePair<int, int>(row, column), out object content) ? content : null;

        public void SetContent(int row, int column, object content) => contents[new KeyValuePair<int, int>(row, column)] = content;

        public void SetIcon(int row, int column, Icon icon) => icons[new KeyValuePair<int, int>(row, column)] = icon;

        public void RemoveAll()
        {
            contents.Clear();
            icons.Clear();
            RowCount = 0;
            SelectedRow = -1;
        }

        /// <summary>The user selects a row.</summary>
        public void SelectRow(int row)
        {
            SelectedRow = row;
            SelectionChanged?.Invoke(this, new ListControlSelectionChangedEventArgs());
        }

        /// <summary>The user selects these rows, several at once.</summary>
        public void RaiseSelectionChanged(params int[] rows)
        {
            SelectedRows.Clear();
            SelectedRows.AddRange(rows);
            SelectionChanged?.Invoke(this, new ListControlSelectionChangedEventArgs());
        }

        /// <summary>The user clicks the icon of a column of the selected row.</summary>
        public void ClickIcon(int column) => IconClicked?.Invoke(this, new ListControlIconClickedEventArgs(column));
    }
}

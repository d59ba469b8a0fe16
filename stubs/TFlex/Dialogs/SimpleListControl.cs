// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>
    /// A list of rows and columns: each cell keeps the content or icon set on it; the selected row and clicks on icons are
    /// reported by its events (raised by SelectRow and ClickIcon, as the user does it).
    /// </summary>
    public class SimpleListControl : BaseControl
    {
        private readonly Dictionary<KeyValuePair<int, int>, object> contents = new Dictionary<KeyValuePair<int, int>, object>();

        private readonly Dictionary<KeyValuePair<int, int>, Icon> icons = new Dictionary<KeyValuePair<int, int>, Icon>();

        public SimpleListControl()
        {
        }

        public SimpleListControl(string name) : base(name)
        {
        }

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

        public Icon GetIcon(int row, int column) => icons.TryGetValue(new KeyValuePair<int, int>(row, column), out Icon icon) ? icon : null;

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

        /// <summary>The user clicks the icon of a column of the selected row.</summary>
        public void ClickIcon(int column) => IconClicked?.Invoke(this, new ListControlIconClickedEventArgs(column));
    }
}

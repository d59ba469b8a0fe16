// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System;

namespace TFlex.Dialogs
{
    /// <summary>A grid of controls.</summary>
    public class GridControl : BaseControl
    {
        private readonly Dictionary<(int, int), BaseControl> cells = new Dictionary<(int, int), BaseControl>();

        public GridControl()
        {
        }

        public GridControl(string name, int rowCount, int columnCount) : base(name)
        {
            SetDimensions(rowCount, columnCount);
        }

        public int RowCount { get; set; }

        public int ColumnCount { get; set; }

        public List<double> WidthRatios { get; } = new List<double>();

        public HashSet<int> AutoWidthColumns { get; } = new HashSet<int>();

        public void SetDimensions(int rowCount, int columnCount)
        {
            RowCount = rowCount;
            ColumnCount = columnCount;
            WidthRatios.Clear();
            for (int i = 0; i < columnCount; i++)
                WidthRatios.Add(1.0 / columnCount);
            HeightRatios.Clear();
            for (int i = 0; i < rowCount; i++)
                HeightRatios.Add(1.0 / rowCount);
        }

        public void SetAutoWidth(int column)
        {
            AutoWidthColumns.Add(column);
        }

        /// <summary>The rows that take the height of their content.</summary>
        public List<int> AutoHeightRows { get; } = new List<int>();

        public void SetAutoHeight(int row)
        {
            AutoHeightRows.Add(row);
        }

        public void SetControl(int row, int column, BaseControl control)
        {
            cells[(row, column)] = control;
        }

        public BaseControl GetControl(int row, int column) => cells.TryGetValue((row, column), out var control) ? control : null;

        /// <summary>The caption shown for the grid, e.g. on the tab that holds it.</summary>
        public string Label { get; set; }

        /// <summary>The ratio that sizes a row or column to its content.</summary>
        public const double AutoRatioValue = -1.0;

        public List<double> HeightRatios { get; } = new List<double>();

        private readonly Dictionary<(int, int), int> columnSpans = new Dictionary<(int, int), int>();

        public void SetColumnSpan(int row, int column, int span)
        {
            columnSpans[(row, column)] = span;
        }

        public GridControl(string name) : base(name)
        {
        }

        /// <summary>The controls placed in the grid's cells.</summary>
        public IList<BaseControl> Children => new List<BaseControl>(cells.Values);

        private readonly Dictionary<(int, int), int> rowSpans = new Dictionary<(int, int), int>();

        public void SetRowSpan(int row, int column, int span)
        {
            rowSpans[(row, column)] = span;
        }

        /// <summary>The least width the grid is laid out at.</summary>
        public double MinWidth { get; set; }

        /// <summary>The least height the grid is laid out at.</summary>
        public double MinHeight { get; set; }

        /// <summary>The greatest height the grid is laid out at.</summary>
        public double MaxHeight { get; set; }
}
}

// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    public class GridControl : BaseControl
    {
        private BaseControl[,] cells = new BaseControl[0, 0];
        public int RowCount => cells.GetLength(0);
        public int ColumnCount => cells.GetLength(1);
        public void SetDimensions(int rowCount, int columnCount) { cells = new BaseControl[rowCount, columnCount]; }
        public void SetControl(int row, int column, BaseControl control) { cells[row, column] = control; }
        public BaseControl GetControl(int row, int column) => cells[row, column];
    }
}

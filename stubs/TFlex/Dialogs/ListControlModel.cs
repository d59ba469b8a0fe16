// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>A list control's data: its cells by row and column (their values kept as text).</summary>
    public class ListControlModel
    {
        private readonly List<string[]> rows;

        internal ListControlModel(List<string[]> rows) => this.rows = rows;

        /// <summary>Changes a cell's value; false where the row or column doesn't stand.</summary>
        public bool TryChangeData(int row, int column, ListItemRole role, object value)
        {
            if (row < 0 || row >= rows.Count || column < 0 || column >= rows[row].Length)
                return false;
            rows[row][column] = ListControl.Text(value);
            return true;
        }
    }
}

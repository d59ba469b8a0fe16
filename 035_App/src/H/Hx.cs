using TFlex.Dialogs;

namespace H
{
    /// <summary>
    /// Grid helpers.
    /// </summary>
    public static class Hx
    {
        /// <summary>
        /// Enables or disables every control placed in one row of the grid.
        /// </summary>
        public static void A(GridControl grid, int row, bool enabled)
        {
            for (int column = 0; column < grid.ColumnCount; column++)
            {
                BaseControl control = grid.GetControl(row, column);
                if (control != null)
                    control.IsEnabled = enabled;
            }
        }
    }
}

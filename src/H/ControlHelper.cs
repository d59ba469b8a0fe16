using TFlex.Dialogs;

namespace H
{
    /// <summary>
    /// Dialog control helpers.
    /// </summary>
    public static class ControlHelper
    {
        /// <summary>
        /// Enables or disables every control placed in one row of the grid.
        /// </summary>
        public static void SetRowEnabled(GridControl grid, int row, bool enabled)
        {
            for (int column = 0; column < grid.ColumnCount; column++)
            {
                BaseControl control = grid.GetControl(row, column);
                if (control != null)
                    control.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Selects the list's item of that name; the selection stays when no item has it.
        /// </summary>
        public static void SelectByName(SelectControl select, string name)
        {
            for (int index = 0; index < select.Items.Count; index++)
            {
                if (select.Items[index].Name == name)
                {
                    select.SelectedIndex = index;
                    return;
                }
            }
        }
    

        /// <summary>
        /// Shows or hides every control placed in one row of the grid.
        /// </summary>
        public static void SetRowVisible(GridControl grid, int row, bool visible)
        {
            for (int column = 0; column < grid.ColumnCount; column++)
            {
                BaseControl control = grid.GetControl(row, column);
                if (control != null)
                    control.IsVisible = visible;
            }
        }

        /// <summary>
        /// Locks (disables) or unlocks every control placed in one row of the grid.
        /// </summary>
        public static void SetRowLocked(GridControl grid, int row, bool locked) => SetRowEnabled(grid, row, !locked);
    }
}

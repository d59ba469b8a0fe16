using TFlex.Dialogs;

namespace H
{
    /// <summary>Enables or disables one row of a grid (each control the row holds): the settings tab's frames by their row.</summary>
    public static class GridCheckHelper
    {
        /// <summary>Shows or hides one row of a grid (each control the row holds).</summary>
        public static void SetRowVisible(GridControl grid, int row, bool isVisible)
        {
            if (grid == null)
                return;
            for (int column = 0; column < grid.ColumnCount; column++)
            {
                BaseControl control = grid.GetControl(row, column);
                if (control != null)
                    control.IsVisible = isVisible;
            }
        }

        public static void SetRowEnabled(GridControl grid, int row, bool isEnabled)
        {
            if (grid == null)
                return;
            for (int column = 0; column < grid.ColumnCount; column++)
            {
                BaseControl control = grid.GetControl(row, column);
                if (control != null)
                    control.IsEnabled = isEnabled;
            }
        }
    }
}

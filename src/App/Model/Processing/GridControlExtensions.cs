/*
 * Sets IsVisible or IsEnabled on every control in one grid row, one column at a time. Missing
 * cells and failed lookups are skipped so the rest of the row is still updated.
 */
using TFlex.Dialogs;

namespace App.Model.Processing
{
    /// <summary>
    /// Расширения для строк элемента управления TFlex.Dialogs.GridControl
    /// </summary>
    public static class GridControlExtensions
    {
        /// <summary>
        /// Метод расширяющий тип TFlex.Dialogs.GridControl
        /// </summary>
        /// <param name="rowNumber">номер строки</param>
        /// <param name="isVisible">Flag</param>
        public static void SetColumnVisibility(this GridControl gridControl, int rowNumber, bool isVisible)
        {
            // The row stays fixed while every column up to ColumnCount is visited, so a 3-column
            // grid sets cells (row,0), (row,1) and (row,2).
            for (int columnNumber = 0; columnNumber < gridControl.ColumnCount; columnNumber++)
            {
                try
                {
                    var control = gridControl.GetControl(rowNumber, columnNumber);
                    // A null control is skipped, and an ArgumentNullException from GetControl is
                    // caught so the following columns are still processed.
                    if (control != null) control.IsVisible = isVisible;
                }
                catch (System.ArgumentNullException)
                {
                }
            }
        }

        /// <summary>
        /// Метод расширяющий тип TFlex.Dialogs.GridControl
        /// </summary>
        /// <param name="rowNumber">номер строки</param>
        /// <param name="isEnabled">Flag</param>
        public static void SetColumnEnabled(this GridControl gridControl, int rowNumber, bool isEnabled)
        {
            // Walks the row the same way as SetColumnVisibility, but sets IsEnabled instead.
            for (int columnNumber = 0; columnNumber < gridControl.ColumnCount; columnNumber++)
            {
                try
                {
                    var control = gridControl.GetControl(rowNumber, columnNumber);
                    if (control != null) control.IsEnabled = isEnabled;
                }
                catch (System.ArgumentNullException)
                {
                }
            }
        }
    }
}

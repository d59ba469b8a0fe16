/*
 * Builds a parameters window holding a grid with a static text label and a switch-style toggle
 * that starts unchecked.
 */
using TFlex.Dialogs;
using App.Text.Railings;

namespace ParameterDialogs
{
    /// <summary>
    /// Окно параметров
    /// </summary>
    internal static class WindowFactory
    {
        /// <summary>
        /// Создание окна параметров
        /// </summary>
        internal static ControlsWindowForm CreateWindow()
        {
            // The caption is set after the grid is added, and the toggle gets no handler here, so
            // callers can read its state only through the window's controls.
            var window = new ControlsWindowForm(StringTable.GetString317());
            window.Controls.Add(CreateGrid());
            window.Caption = StringTable.GetString318();
            return window;
        }

        /// <summary>
        /// Создание сетки с надписью и переключателем
        /// </summary>
        private static GridControl CreateGrid()
        {
            var useForLineText = new StaticTextControl(StringTable.GetString319());
            useForLineText.Text = StringTable.GetString320();
            
            var useForLine = new ToggleControl(StringTable.GetString321());
            useForLine.Type = ToggleControlType.SwitchCheck;
            useForLine.Text = StringTable.GetString322();
            useForLine.CheckState = CheckState.Unchecked;
            
            // Two by one cells: the label goes to (0, 0) and the switch to (1, 0).
            var grid = new GridControl(StringTable.GetString323(), 2, 1);
            grid.SetControl(0, 0, useForLineText);
            grid.SetControl(1, 0, useForLine);
            return grid;
        }
    }
}

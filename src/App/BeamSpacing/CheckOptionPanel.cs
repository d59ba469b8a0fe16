/*
 * Extends the read-only list panel with a checkbox row and reports the checkbox state through
 * SelectionChanged.
 */
using System;
using TFlex.Dialogs;

namespace App.BeamSpacing
{
    /// <summary>
    /// Панель списка с флажком опции
    /// </summary>
    public class CheckOptionPanel : ReadOnlyListPanel
    {
        /// <summary>
        /// Hides the inherited item holder, which the inherited Attach and Detach still use.
        /// </summary>
        public new CheckOptionGrid AttachedObjects { get; private set; }

        public new event EventHandler<bool> SelectionChanged;

        public CheckOptionPanel()
        {
            var layout = new GridControl();
            layout.SetDimensions(2, 1);
            // Reads the list grid built by the base constructor, before Grid is replaced by the
            // two-cell layout below.
            layout.SetControl(0, 0, Grid);
            AttachedObjects = new CheckOptionGrid();
            AttachedObjects.CheckedChanged += OnCheckedChanged;
            layout.SetControl(1, 0, AttachedObjects.Grid);
            Grid = layout;
        }

        private void OnCheckedChanged(object sender, bool isChecked)
        {
            SelectionChanged?.Invoke(sender, isChecked);
        }
    }
}

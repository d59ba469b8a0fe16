/*
 * Builds a three-row, one-column dialog grid with a title, a parameter editor and a validated
 * two-column table holding a single millimetre input row. The row is created by
 * SpacingPanelBase.CreateParameterGroup, whose out argument fills selectedUnit, exposed read-only
 * through SelectedUnit.
 */
namespace App.BeamSpacing
{
    using TFlex.Dialogs;

    public class DimensionPanel
    {
        public GridControl Grid { get; private set; }

        public App.Controls.NumericInputWrapper SelectedUnit
            => this.selectedUnit;

        public readonly App.Commands.ParameterEditor valueBox;
        private App.Controls.TableRow selector;
        private App.Controls.NumericInputWrapper selectedUnit;
        /// <summary>
        /// With no access modifier this field is private.
        /// </summary>
        readonly StaticTextControl titleText;

        public DimensionPanel()
        {
            this.titleText = new StaticTextControl()
            {
                Text = UiResources.ResourceText008() + global::Resources.BeamPanels.StringTable.ResourceString005()
            };
            this.valueBox = new App.Commands.ParameterEditor(global::Resources.BeamPanels.StringTable.ResourceString000(), UiResources.ResourceText007() + global::Resources.BeamPanels.StringTable.ResourceString005());

            var source = new App.Controls.GridTable();
            var columns = this.CreateColumns();
            var modeNames = SpacingPanelBase.GetModeNames();
            // The row count of 1 matches the single selector row added below.
            var table = new App.Controls.ValidatedTable((App.Controls.ITable)source, columns, 1, modeNames);

            // Must run before the row array is built, since selector stays null until this call
            // assigns it.
            this.CreateSelector();

            var selectors = new App.Controls.TableRow[] { this.selector };
            table.AddRows(selectors);

            this.Grid = new GridControl();
            // Each of the three rows holds one control.
            this.Grid.SetDimensions(3, 1);
            this.Grid.SetControl(0, 0, this.titleText);
            this.Grid.SetControl(1, 0, this.valueBox.GetGrid());
            this.Grid.SetControl(2, 0, table.GetControl());
        }

        /// <summary>
        /// Same 0.6 and 0.4 column weights as the other dimension panels.
        /// </summary>
        private App.Commands.WeightCollection CreateColumns()
        {
            var columns = new App.Commands.WeightCollection(2);
            columns.Add(new App.Commands.Weight(0.6));
            columns.Add(new App.Commands.Weight(0.4));
            return columns;
        }

        private void CreateSelector()
        {
            this.selector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText083() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString067(), out this.selectedUnit);
        }
    }
}

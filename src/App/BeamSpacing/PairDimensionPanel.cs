/*
 * Builds a three-row, one-column dialog grid with a title, a parameter editor and a validated
 * two-column table holding two millimetre input rows. Both rows come from
 * SpacingPanelBase.CreateParameterGroup; unlike the combo panel, firstSelector fills firstValue
 * and secondSelector fills secondValue. The first row uses the same label and resource strings as
 * the combo panel's first row, and the second row the same as the single-row dimension panel's
 * row.
 */
namespace App.BeamSpacing
{
    using TFlex.Dialogs;

    public class PairDimensionPanel
    {
        public GridControl Grid { get; private set; }

        public App.Controls.NumericInputWrapper FirstValue
            => this.firstValue;

        public App.Controls.NumericInputWrapper SecondValue
            => this.secondValue;

        private readonly StaticTextControl titleText;
        public readonly App.Commands.ParameterEditor valueBox;
        /// <summary>
        /// These row fields are public and writable, but the table keeps the rows passed during
        /// construction, so reassigning a field does not change what is shown.
        /// </summary>
        public App.Controls.TableRow firstSelector;
        public App.Controls.TableRow secondSelector;
        private App.Controls.NumericInputWrapper firstValue;
        private App.Controls.NumericInputWrapper secondValue;

        public PairDimensionPanel()
        {
            this.titleText = new StaticTextControl()
            {
                Text = UiResources.ResourceText092() + global::Resources.BeamPanels.StringTable.ResourceString005()
            };
            this.valueBox = new App.Commands.ParameterEditor(global::Resources.BeamPanels.StringTable.ResourceString000(), UiResources.ResourceText091() + global::Resources.BeamPanels.StringTable.ResourceString005());

            var source = new App.Controls.GridTable();
            var columns = this.CreateColumns();
            var modeNames = SpacingPanelBase.GetModeNames();
            // The row count of 2 matches the two selector rows added below.
            var table = new App.Controls.ValidatedTable((App.Controls.ITable)source, columns, 2, modeNames);

            // Both rows must exist before the array is built, as the fields are null until these
            // calls run.
            this.CreateFirstSelector();
            this.CreateSecondSelector();

            var selectors = new App.Controls.TableRow[] { this.firstSelector, this.secondSelector };
            table.AddRows(selectors);

            this.Grid = new GridControl();
            this.Grid.SetDimensions(3, 1);
            this.Grid.SetControl(0, 0, this.titleText);
            this.Grid.SetControl(1, 0, this.valueBox.GetGrid());
            this.Grid.SetControl(2, 0, table.GetControl());
        }

        /// <summary>
        /// Two column weights, 0.6 and 0.4.
        /// </summary>
        private App.Commands.WeightCollection CreateColumns()
        {
            var columns = new App.Commands.WeightCollection(2);
            columns.Add(new App.Commands.Weight(0.6));
            columns.Add(new App.Commands.Weight(0.4));
            return columns;
        }

        private void CreateFirstSelector()
        {
            this.firstSelector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText009() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString068(), out this.firstValue);
        }

        private void CreateSecondSelector()
        {
            this.secondSelector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText083() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString067(), out this.secondValue);
        }
    }
}

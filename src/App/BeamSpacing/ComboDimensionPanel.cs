/*
 * Builds a six-row, one-column dialog grid for three millimetre dimension inputs: a title, a
 * parameter editor, a WPF distribution-type combo box and a validated two-column table with three
 * rows. Each row comes from SpacingPanelBase.CreateParameterGroup, which returns the TableRow and
 * hands back its numeric input through an out field. CreateFirstSelector fills secondValue and
 * CreateSecondSelector fills firstValue, so FirstSelector's input is read through SecondValue and
 * SecondSelector's through FirstValue; ThirdSelector pairs with ThirdValue.
 */
namespace App.BeamSpacing
{
    using WELBETOR.RalreRio.Presentation.Controls;
    using WELBETOR.RalreRio.Presentation.Controls.Contracts;
    using TFlex.Dialogs;

    public class ComboDimensionPanel
    {
        public GridControl Grid { get; private set; }

        public App.Controls.TableRow FirstSelector { get; private set; }

        public App.Controls.NumericInputWrapper SecondValue
            => this.secondValue;

        public App.Controls.TableRow SecondSelector { get; private set; }

        public App.Controls.NumericInputWrapper FirstValue
            => this.firstValue;

        public App.Controls.TableRow ThirdSelector { get; private set; }

        public App.Controls.NumericInputWrapper ThirdValue
            => this.thirdValue;

        private readonly StaticTextControl titleText;
        /// <summary>
        /// Public readonly fields, so callers read the editor and combo directly but cannot
        /// reassign them after construction.
        /// </summary>
        public readonly App.Commands.ParameterEditor valueBox;
        public readonly CustomComboBox unitCombo;
        private App.Controls.NumericInputWrapper firstValue;
        private App.Controls.NumericInputWrapper secondValue;
        private App.Controls.NumericInputWrapper thirdValue;

        public ComboDimensionPanel()
        {
            this.titleText = new StaticTextControl()
            {
                Text = UiResources.ResourceText082() + global::Resources.BeamPanels.StringTable.ResourceString005()
            };
            this.valueBox = new App.Commands.ParameterEditor(global::Resources.BeamPanels.StringTable.ResourceString000(), UiResources.ResourceText055());

            this.unitCombo = new CustomComboBox();
            // The entries list distribution types 2, 1 and 3 in that display order, each paired
            // with its own label.
            var items = new[]
            {
                new CustomComboBoxItemContract(UiResources.ResourceText039(), (E.SpacingModel.DistributionType)2),
                new CustomComboBoxItemContract(UiResources.ResourceText038(), (E.SpacingModel.DistributionType)1),
                new CustomComboBoxItemContract(UiResources.ResourceText040(), (E.SpacingModel.DistributionType)3)
            };
            this.unitCombo.Model.Initialize(UiResources.ResourceText062(), items);

            // WPFWindow wraps the WPF combo so it can be hosted in the dialog grid through a
            // NativeControl, which gets a new GUID string as its name.
            var comboWindow = new WPFWindow(this.unitCombo);

            var source = new App.Controls.GridTable();
            var columns = this.CreateColumns();
            var modeNames = SpacingPanelBase.GetModeNames();
            // The row count of 3 matches the three selector rows added below.
            var table = new App.Controls.ValidatedTable((App.Controls.ITable)source, columns, 3, modeNames);

            // The selectors must be created before the array is built, because the TableRow
            // properties stay null until these calls assign them.
            this.CreateFirstSelector();
            this.CreateSecondSelector();
            this.CreateThirdSelector();

            var selectors = new App.Controls.TableRow[] { this.FirstSelector, this.SecondSelector, this.ThirdSelector };
            table.AddRows(selectors);

            this.Grid = new GridControl();
            // Rows 0, 1, 3 and 4 are filled; rows 2 and 5 stay empty.
            this.Grid.SetDimensions(6, 1);
            this.Grid.SetControl(0, 0, this.titleText);
            this.Grid.SetControl(1, 0, this.valueBox.GetGrid());
            this.Grid.SetControl(3, 0, new NativeControl(System.Guid.NewGuid().ToString(), comboWindow));
            this.Grid.SetControl(4, 0, table.GetControl());
        }

        /// <summary>
        /// Sets two column weights, 0.6 and 0.4, so the first column is weighted one and a half
        /// times the second.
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
            this.FirstSelector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText009() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString068(), out this.secondValue);
        }

        private void CreateSecondSelector()
        {
            this.SecondSelector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText085() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString069(), out this.firstValue);
        }

        private void CreateThirdSelector()
        {
            this.ThirdSelector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText129() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString070(), out this.thirdValue);
        }
    }
}

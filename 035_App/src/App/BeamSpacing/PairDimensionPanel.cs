namespace App.BeamSpacing
{
    using TFlex.Dialogs;

    /// <summary>
    /// Panel for a pair of dimensions: title, value box and a two-row parameter table.
    /// </summary>
    public class PairDimensionPanel
    {
        public GridControl Grid { get; private set; }

        public a.UnitValue FirstValue
            => this.firstValue;

        public a.UnitValue SecondValue
            => this.secondValue;

        private readonly StaticTextControl titleText;
        public readonly Adapters.Q valueBox;
        public Adapters.q firstSelector;
        public Adapters.q secondSelector;
        private a.UnitValue firstValue;
        private a.UnitValue secondValue;

        public PairDimensionPanel()
        {
            this.titleText = new StaticTextControl()
            {
                Text = UiResources.ResourceText092() + global::Resources.BeamPanels.StringTable.ResourceString005()
            };
            this.valueBox = new Adapters.Q(global::Resources.BeamPanels.StringTable.ResourceString000(), UiResources.ResourceText091() + global::Resources.BeamPanels.StringTable.ResourceString005());

            var source = new a.aP();
            var columns = this.CreateColumns();
            var modeNames = SpacingPanelBase.GetModeNames();
            // The row count of 2 matches the two selectors built below.
            var table = new a.ao((Adapters.t)source, columns, 2, modeNames);

            // Both selectors must be created before the array on line 196 is built.
            this.CreateFirstSelector();
            this.CreateSecondSelector();

            var selectors = new Adapters.q[] { this.firstSelector, this.secondSelector };
            table.A(selectors);

            this.Grid = new GridControl();
            // Three rows: title, value box and table.
            this.Grid.SetDimensions(3, 1);
            this.Grid.SetControl(0, 0, this.titleText);
            this.Grid.SetControl(1, 0, this.valueBox.A());
            this.Grid.SetControl(2, 0, table.A());
        }

        private Adapters.r CreateColumns()
        {
            var columns = new Adapters.r(2);
            columns.A(new Adapters.R(0.6));
            columns.A(new Adapters.R(0.4));
            return columns;
        }

        private void CreateFirstSelector()
        {
            // Fills firstValue through the out parameter, so FirstValue reads a value only after
            // this call.
            this.firstSelector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText009() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString068(), out this.firstValue);
        }

        private void CreateSecondSelector()
        {
            // Fills secondValue, which SecondValue returns.
            this.secondSelector = SpacingPanelBase.CreateParameterGroup(UiResources.ResourceText083() + global::Resources.BeamPanels.StringTable.ResourceString005(), TFlex.Application.Units.CommonUnits.Milimeter, global::Resources.BeamPanels.StringTable.ResourceString067(), out this.secondValue);
        }
    }
}

/*
 * Builds a sizing panel that lays out mode, unit and profile combo boxes, an item source and two
 * tables of millimetre fields in a seven-row grid. Each numeric field is tied to one Parameter and
 * one ParameterRow through a dictionary, and every field event handler reaches its data through
 * that dictionary. When the mode or unit changes, ApplyMode shows or hides table rows and
 * containers. When the mode or a field value changes, UpdateProfileItems rebuilds the two profile
 * combo entries from current parameter values. Outward, the panel raises PropertyChanged for
 * commits and selection changes, and StateChanged with a label and a style number for field
 * highlighting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using a;
using A;
using c;
using E;
using I;
using m;
using Strings;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;
using ModelContext = Bootstrap.IResolver;
using CommitArgs = Measurement.MaterialSelectedEventArgs;

namespace AnchorPlate
{
    /// <summary>
    /// Builds all controls in its constructor, then exposes them through getters. The accessors
    /// from GetPlateHeightInput onward return fields whose names differ from the accessor names, so
    /// check the field when changing one.
    /// </summary>
    public class SizingPanel : INotifyPropertyChanged
    {
        private readonly ModelContext context;

        /// <summary>
        /// Multicast delegate that AddStateChanged and RemoveStateChanged combine into.
        /// RaiseStateChanged is its only invoker.
        /// </summary>
        private StateChangedHandler stateChanged;

        private CustomComboBox ContourOrderComboBox;

        private BaseControl ContourOrderContainer;

        private ItemSource itemSource;

        private CustomComboBox ByFacesCountComboBox;

        private CustomComboBox HoleLocationComboBox;

        private Parameter activeParameter;

        /// <summary>
        /// Holds one entry per registered NumericField, seven after construction: six from the
        /// dimension table and one from the angle table. Every handler and ApplyMode index it
        /// directly, so a field missing from it throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<NumericField, ParameterRow> LabelAndErrorMessageByParameterControl = new Dictionary<NumericField, ParameterRow>();

        private NumericField HorizontalColumnDistanceControl;

        private NumericField InternalSideWidthControl;

        private LabelItem heightLabel;

        private NumericField MortgageCenterDistanceFromFrontEdgeControl;

        private NumericField SectionMLZControl;

        private NumericField FrontSideWidthControl;

        private NumericField HoleInASectionBelowMLZControl;

        private NumericField GrillageFluteDistanceControl;

        /// <summary>
        /// All seven parameters start at 0.0 and are created before any control, because the fields
        /// wrap them and UpdateProfileItems reads their Value.
        /// </summary>
        private readonly Parameter HorizontalColumnDistance;

        private readonly Parameter VerticalColumnDistance;

        private readonly Parameter InternalSideWidth;

        private readonly Parameter openingW;

        private readonly Parameter AboveMLZ;

        private readonly Parameter BelowMLZ;

        private readonly Parameter GrillageFluteDistance;

        private ChoiceGroup dimensionGroup;

        private ChoiceGroup angleGroup;

        private GridControl layoutGrid;

        /// <summary>
        /// Chooses the PropertyChanged name. When true, handlers pass a specific pooled text or the
        /// row's hint; when false, they all pass the same pooled text.
        /// </summary>
        private bool notifyDetails;

        public event PropertyChangedEventHandler PropertyChanged;

        public void AddStateChanged(StateChangedHandler handler)
        {
            stateChanged += handler;
        }

        public void RemoveStateChanged(StateChangedHandler handler)
        {
            stateChanged -= handler;
        }

        public CustomComboBox GetModeCombo()
        {
            return ContourOrderComboBox;
        }

        private void SetModeCombo(CustomComboBox value)
        {
            ContourOrderComboBox = value;
        }

        public ItemSource GetItemSource()
        {
            return itemSource;
        }

        private void SetItemSource(ItemSource value)
        {
            itemSource = value;
        }

        public CustomComboBox GetOuterEdgeTypeCombo()
        {
            return ByFacesCountComboBox;
        }

        private void SetOuterEdgeTypeCombo(CustomComboBox value)
        {
            ByFacesCountComboBox = value;
        }

        public CustomComboBox GetProfileCombo()
        {
            return HoleLocationComboBox;
        }

        private void SetProfileCombo(CustomComboBox value)
        {
            HoleLocationComboBox = value;
        }

        public NumericField GetPlateHeightInput()
        {
            return HorizontalColumnDistanceControl;
        }

        public NumericField GetPlateWidth1Input()
        {
            return InternalSideWidthControl;
        }

        public NumericField GetPlateWidth2Input()
        {
            return MortgageCenterDistanceFromFrontEdgeControl;
        }

        public NumericField GetPlateLengthInput()
        {
            return SectionMLZControl;
        }

        public NumericField GetPlateThicknessInput()
        {
            return FrontSideWidthControl;
        }

        public NumericField GetPlateDepthInput()
        {
            return HoleInASectionBelowMLZControl;
        }

        public NumericField GetOuterEdgeDistanceInput()
        {
            return GrillageFluteDistanceControl;
        }

        public Parameter GetActiveParameter()
        {
            return activeParameter;
        }

        /// <summary>
        /// Internal setter. UpdateProfileItems treats a null active parameter as 0.0 in both
        /// profile labels.
        /// </summary>
        internal void SetActiveParameter(Parameter value)
        {
            activeParameter = value;
        }

        /// <summary>
        /// Initialisation order matters: later steps read fields that earlier steps assign.
        /// </summary>
        public SizingPanel(ModelContext context)
        {
            this.context = context;
            HorizontalColumnDistance = new Parameter(0.0);
            VerticalColumnDistance = new Parameter(0.0);
            InternalSideWidth = new Parameter(0.0);
            openingW = new Parameter(0.0);
            AboveMLZ = new Parameter(0.0);
            BelowMLZ = new Parameter(0.0);
            GrillageFluteDistance = new Parameter(0.0);
            // The combo boxes come first, because UpdateProfileItems runs inside
            // InitializeComboBoxes and reads the mode combo and the parameters.
            InitializeComboBoxes();
            InitializeItemSource();
            InitializeDimensionGroup();
            InitializeAngleGroup();
            InitializeLayoutGrid();
            // Runs last, because ApplyMode needs heightLabel, the filled dictionary and
            // ContourOrderContainer, which InitializeLayoutGrid creates. Casting the selected
            // index to Variant relies on list positions matching enum values.
            ApplyMode((Variant)GetModeCombo().A().SelectedIndex);
        }

        private void InitializeItemSource()
        {
            SetItemSource(new ItemSource(context));
            // Routes item-source commits to OnItemSourceCommitted, which only raises
            // PropertyChanged.
            GetItemSource().A(new EventHandler<CommitArgs>(OnItemSourceCommitted));
        }

        private void OnItemSourceCommitted(object sender, CommitArgs e)
        {
            // Uses a pooled name when notifyDetails is set and the shared pooled name otherwise.
            OnPropertyChanged(notifyDetails ? StringPool.LazyText157() : StringPool.LazyText77());
        }

        /// <summary>
        /// Populates the mode and unit combos from every enum value and wires their change
        /// handlers. The profile combo gets its items from UpdateProfileItems rather than from an
        /// enum.
        /// </summary>
        private void InitializeComboBoxes()
        {
            SetModeCombo(new CustomComboBox());
            // Enum.GetValues yields the values sorted by underlying value, so the item at index i
            // is the i-th Variant in that order.
            CustomComboBoxItemContract[] items = Enum.GetValues(typeof(Variant)).Cast<Variant>().Select(value => new CustomComboBoxItemContract(EnumLabels.ViewModeLabel(value), (object)value)).ToArray();
            GetModeCombo().A().A(ConnectorResources.MenuTooltip, items, null, null);
            GetModeCombo().A().A(new EventHandler(OnModeChanged));
            SetOuterEdgeTypeCombo(new CustomComboBox());
            CustomComboBoxItemContract[] items2 = Enum.GetValues(typeof(Channel)).Cast<Channel>().Select(value => new CustomComboBoxItemContract(EnumLabels.UnitModeLabel(value), (object)value)).ToArray();
            GetOuterEdgeTypeCombo().A().A(Strings2.Hp(), items2, null, null);
            GetOuterEdgeTypeCombo().A().A(new EventHandler(OnUnitChanged));
            SetProfileCombo(new CustomComboBox());
            // Fills the profile combo before its handler is attached, so this first fill does not
            // trigger OnProfileChanged.
            UpdateProfileItems();
            GetProfileCombo().A().A(new EventHandler(OnProfileChanged));
        }

        /// <summary>
        /// Public entry point for rebuilding the profile labels, for example after
        /// SetActiveParameter changes the value they show.
        /// </summary>
        public void Refresh()
        {
            UpdateProfileItems();
        }

        /// <summary>
        /// Builds the six-row dimension table and registers each of its fields. The row order here
        /// is what rows[0] to rows[5] refer to below.
        /// </summary>
        private void InitializeDimensionGroup()
        {
            TableModel model = new TableModel();
            // The three ratios 0.2, 0.35 and 0.45 add up to 1.0 and match the three cells
            // CreateRow makes: two labels, then the field.
            LengthList columns = new LengthList(3);
            columns.A(new Ratio(0.2));
            columns.A(new Ratio(0.35));
            columns.A(new Ratio(0.45));
            // Index 1 comes from CreateHeightRow, so its middle label can be changed later by
            // ApplyMode. Note that the fourth column in this list binds InternalSideWidth, not the
            // field of that name.
            GridRow[] rows = new GridRow[]
            {
                CreateRow(Strings2.B(), Strings2.GB(), mm1, HorizontalColumnDistance, StringPool.LazyText158(), out HorizontalColumnDistanceControl),
                CreateHeightRow(out InternalSideWidthControl),
                CreateRow(Strings2.BV(), Strings2.QQ(), mm1, InternalSideWidth, StringPool.LazyText159(), out MortgageCenterDistanceFromFrontEdgeControl),
                CreateRow(Strings2.aW(), Strings2.QP(), mm1, openingW, StringPool.LazyText160(), out SectionMLZControl),
                CreateRow(Strings2.iO(), Strings2.KU(), mm1, AboveMLZ, StringPool.LazyText161(), out FrontSideWidthControl),
                CreateRow(Strings2.CU(), Strings2.Cz(), mm1, BelowMLZ, StringPool.LazyText162(), out HoleInASectionBelowMLZControl)
            };
            // Each registration pairs a field with the same parameter its row was created with,
            // apart from index 1. There, VerticalColumnDistance matches the parameter
            // CreateHeightRow used.
            RegisterField(HorizontalColumnDistanceControl, StringPool.LazyText89(), StringPool.LazyText81(), HorizontalColumnDistance, rows[0]);
            RegisterField(InternalSideWidthControl, StringPool.LazyText90(), StringPool.LazyText82(), VerticalColumnDistance, rows[1]);
            RegisterField(MortgageCenterDistanceFromFrontEdgeControl, StringPool.LazyText91(), StringPool.LazyText83(), InternalSideWidth, rows[2]);
            RegisterField(SectionMLZControl, StringPool.LazyText92(), StringPool.LazyText84(), openingW, rows[3]);
            RegisterField(FrontSideWidthControl, StringPool.LazyText93(), StringPool.LazyText86(), AboveMLZ, rows[4]);
            RegisterField(HoleInASectionBelowMLZControl, StringPool.LazyText94(), StringPool.LazyText87(), BelowMLZ, rows[5]);
            // The group is sized with rows.Length, so adding a row to the array automatically
            // grows the table.
            dimensionGroup = new ChoiceGroup(model, columns, rows.Length, Labels.CTX);
            dimensionGroup.A(rows);
        }

        /// <summary>
        /// Same three-column layout as the dimension table, but with a single row for
        /// GrillageFluteDistance. ApplyUnitVisibility hides this group together with its row.
        /// </summary>
        private void InitializeAngleGroup()
        {
            TableModel model = new TableModel();
            LengthList columns = new LengthList(3);
            columns.A(new Ratio(0.2));
            columns.A(new Ratio(0.35));
            columns.A(new Ratio(0.45));
            // The field is created before RegisterField runs, since registration needs the out
            // value.
            GridRow row = CreateRow(Strings2.cT(), Strings2.cb(), mm1, GrillageFluteDistance, StringPool.LazyText163(), out GrillageFluteDistanceControl);
            angleGroup = new ChoiceGroup(model, columns, 1, Labels.CTX);
            angleGroup.A(new GridRow[] { row });
            RegisterField(GrillageFluteDistanceControl, StringPool.LazyText88(), StringPool.LazyText80(), GrillageFluteDistance, row);
        }

        /// <summary>
        /// Creates a three-cell row: two text labels and a NumericField showing the given parameter
        /// in the given unit with the help text. The field is returned through out so callers can
        /// keep it in a named field.
        /// </summary>
        private GridRow CreateRow(string label1, string label2, Unit unit, Parameter parameter, string helpString, out NumericField control)
        {
            LabelItem child = new LabelItem(label1);
            LabelItem child2 = new LabelItem(label2);
            control = new NumericField(parameter, unit, helpString);
            return new ControlRow(new CellItem[] { child, child2, control });
        }

        /// <summary>
        /// Keeps the middle label in heightLabel so ApplyMode can switch its text for Variant.Four.
        /// It writes InternalSideWidthControl itself as well as returning it through out, so both
        /// point to the same field.
        /// </summary>
        private GridRow CreateHeightRow(out NumericField control)
        {
            heightLabel = new LabelItem(Strings2.QP());
            // The field is bound to VerticalColumnDistance and always uses mm1.
            control = (InternalSideWidthControl = new NumericField(VerticalColumnDistance, mm1, StringPool.LazyText164()));
            return new ControlRow(new CellItem[] { new LabelItem(Strings2.aW()), heightLabel, control });
        }

        /// <summary>
        /// Records the field's label, hint, parameter and row, then attaches the four handlers
        /// below. Dictionary.Add throws ArgumentException if a field is registered twice.
        /// </summary>
        private void RegisterField(NumericField control, string gainParameterName, string label, Parameter dependentParameter, GridRow panel)
        {
            Dictionary<NumericField, ParameterRow> labelAndErrorMessageByParameterControl = LabelAndErrorMessageByParameterControl;
            NumericField key = control;
            ParameterRow obj = new ParameterRow();
            obj.SetLabel(gainParameterName);
            obj.SetHint(label);
            obj.SetParameter(dependentParameter);
            obj.SetRow(panel);
            labelAndErrorMessageByParameterControl.Add(key, obj);
            control.a(false);
            // Every handler resolves its row by looking up the sender in the dictionary, which is
            // why the entry is added before the handlers are attached.
            control.A(new EventHandler<ValueChangedEventArgs>(OnParameterDefinitionRequest));
            control.A(new EventHandler(OnFieldHighlight));
            control.B(new EventHandler(OnFieldUnhighlight));
            control.C(new EventHandler(OnFieldValueChanged));
        }

        /// <summary>
        /// Ignores senders that are not NumericField. A NumericField that was never registered
        /// would throw at the indexer.
        /// </summary>
        private void OnFieldValueChanged(object sender, EventArgs e)
        {
            NumericField parameterControl = sender as NumericField;
            if (parameterControl != null)
            {
                ParameterRow labelAndErrorMessageByParameterControl = LabelAndErrorMessageByParameterControl[parameterControl];
                OnPropertyChanged(notifyDetails ? labelAndErrorMessageByParameterControl.GetHint() : StringPool.LazyText77());
                // Profile labels embed parameter values, so any field edit rebuilds them.
                UpdateProfileItems();
            }
        }

        /// <summary>
        /// The grid has seven rows and five columns, filled top to bottom: mode combo, item source,
        /// dimension table, static text, unit combo, angle table and profile combo.
        /// </summary>
        private void InitializeLayoutGrid()
        {
            layoutGrid = new GridControl(StringPool.LazyText96(), 7, 5);
            // The WPF combo boxes are wrapped in NativeControl instances that each get a fresh
            // GUID string as their identifier, so no two controls share one.
            layoutGrid.SetControl(0, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(GetModeCombo())));
            layoutGrid.SetColumnSpan(0, 0, 5);
            layoutGrid.SetControl(1, 0, GetItemSource().a());
            layoutGrid.SetColumnSpan(1, 0, 5);
            layoutGrid.SetControl(2, 0, dimensionGroup.A());
            layoutGrid.SetColumnSpan(2, 0, 5);
            StaticTextControl control = new StaticTextControl(Strings2.Hp());
            layoutGrid.SetControl(3, 0, control);
            layoutGrid.SetColumnSpan(3, 0, 5);
            // Stored in a field, unlike the other wrappers, because ApplyUnitVisibility toggles
            // its IsVisible.
            ContourOrderContainer = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(GetOuterEdgeTypeCombo()));
            layoutGrid.SetControl(4, 0, ContourOrderContainer);
            layoutGrid.SetColumnSpan(4, 0, 5);
            layoutGrid.SetControl(5, 0, angleGroup.A());
            layoutGrid.SetColumnSpan(5, 0, 5);
            // Only the profile combo spans three columns and two rows; every other row spans all
            // five columns.
            layoutGrid.SetControl(6, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(GetProfileCombo())));
            layoutGrid.SetColumnSpan(6, 0, 3);
            layoutGrid.SetRowSpan(6, 0, 2);
            layoutGrid.MinWidth = 300.0;
        }

        /// <summary>
        /// Reads the new mode, notifies, applies row visibility, then rebuilds the profile labels,
        /// since Variant.Three swaps which parameters they show.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            Variant mode = (Variant)GetModeCombo().A().A().Value;
            OnPropertyChanged(notifyDetails ? StringPool.LazyText95() : StringPool.LazyText77());
            ApplyMode(mode);
            UpdateProfileItems();
        }

        /// <summary>
        /// Re-runs the full ApplyMode rather than only ApplyUnitVisibility. The unit choice matters
        /// only together with the mode, and the result is the same either way.
        /// </summary>
        private void OnUnitChanged(object sender, EventArgs e)
        {
            ApplyMode((Variant)GetModeCombo().A().A().Value);
            OnPropertyChanged(notifyDetails ? StringPool.LazyText79() : StringPool.LazyText77());
        }

        /// <summary>
        /// Wraps GridRow.Show and Hide so call sites can pass a computed bool.
        /// </summary>
        private static void SetRowVisible(GridRow row, bool visible)
        {
            if (visible)
            {
                row.Show();
            }
            else
            {
                row.Hide();
            }
        }

        /// <summary>
        /// Only notifies. A profile selection does not change any layout.
        /// </summary>
        private void OnProfileChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(notifyDetails ? StringPool.LazyText78() : StringPool.LazyText77());
        }

        /// <summary>
        /// Casts the sender directly, so a sender that is not a NumericField throws
        /// InvalidCastException. It then passes the row's parameter and the field's inner input
        /// control to ParameterBinder.
        /// </summary>
        private void OnParameterDefinitionRequest(object sender, ValueChangedEventArgs e)
        {
            ParameterRow row = LabelAndErrorMessageByParameterControl[(NumericField)sender];
            NumericInputControl numericInputControl = ((NumericField)sender).g();
            ParameterBinder.A(row.GetParameter(), numericInputControl);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a field not created by this panel. For a registered
        /// field it returns the Parameter given to RegisterField.
        /// </summary>
        public Parameter GetParameter(NumericField field)
        {
            return LabelAndErrorMessageByParameterControl[field].GetParameter();
        }

        /// <summary>
        /// Highlight sends the row label with style 12 and unhighlight sends style 0. Subscribers
        /// must tell the two apart by that number.
        /// </summary>
        private void OnFieldHighlight(object sender, EventArgs e)
        {
            ParameterRow row = LabelAndErrorMessageByParameterControl[(NumericField)sender];
            RaiseStateChanged(row.GetLabel(), 12);
        }

        private void OnFieldUnhighlight(object sender, EventArgs e)
        {
            // Unlike OnFieldHighlight, this uses a safe cast and skips senders that are not
            // NumericField.
            NumericField field = sender as NumericField;
            if (field != null)
            {
                ParameterRow row = LabelAndErrorMessageByParameterControl[field];
                RaiseStateChanged(row.GetLabel(), 0);
                field.G();
            }
        }

        /// <summary>
        /// Example: for Variant.One, the HorizontalColumnDistance row and the SectionMLZ row show,
        /// while the height, mortgage-centre and depth rows hide.
        /// </summary>
        private void ApplyMode(Variant value)
        {
            // Variant.Four gets a different middle label text on the height row; every other mode
            // restores the default text.
            heightLabel.SetText(value == Variant.Four ? Strings2.Qp() : Strings2.QP());
            SetRowVisible(LabelAndErrorMessageByParameterControl[HorizontalColumnDistanceControl].GetRow(), value != Variant.Three);
            GridRow heightRow = LabelAndErrorMessageByParameterControl[InternalSideWidthControl].GetRow();
            // Visibility per variant: the plate height row is hidden only for Three; the width 1
            // row shows for Zero, Two and Four; width 2 (InternalSideWidth) only for Four; length
            // (openingW) only for One; depth (BelowMLZ) only for Three. The thickness (AboveMLZ)
            // row is never hidden here.
            bool heightVisible = value == Variant.Zero || value == Variant.Two || value == Variant.Four;
            SetRowVisible(heightRow, heightVisible);
            SetRowVisible(LabelAndErrorMessageByParameterControl[MortgageCenterDistanceFromFrontEdgeControl].GetRow(), value == Variant.Four);
            SetRowVisible(LabelAndErrorMessageByParameterControl[SectionMLZControl].GetRow(), value == Variant.One);
            SetRowVisible(LabelAndErrorMessageByParameterControl[HoleInASectionBelowMLZControl].GetRow(), value == Variant.Three);
            // Called for every mode change, so the unit-dependent parts are re-evaluated each time
            // the mode changes.
            ApplyUnitVisibility(value);
        }

        /// <summary>
        /// The unit combo container shows only for Variant.Two. The angle group and its row
        /// additionally require a unit selection other than the Channel default value.
        /// </summary>
        private void ApplyUnitVisibility(Variant value)
        {
            bool flag = value == Variant.Two;
            ContourOrderContainer.IsVisible = flag;
            // Example: with mode Two and the default Channel selected, the unit combo shows but
            // the angle group stays hidden. In any mode other than Two, all three are hidden
            // whatever unit is chosen.
            bool flag2 = flag && (Channel)GetOuterEdgeTypeCombo().A().A().Value != default(Channel);
            angleGroup.A().IsVisible = flag2;
            SetRowVisible(LabelAndErrorMessageByParameterControl[GrillageFluteDistanceControl].GetRow(), flag2);
        }

        /// <summary>
        /// Builds two items, Route.Primary and Route.Secondary, whose labels format parameter
        /// values with pooled format strings, then repopulates the combo.
        /// </summary>
        private void UpdateProfileItems()
        {
            Variant value = (Variant)GetModeCombo().A().A().Value;
            // Variant.Three uses BelowMLZ where other modes use HorizontalColumnDistance, and the
            // second label swaps the order of the first two values. Example: in mode Three with
            // BelowMLZ 20, AboveMLZ 10 and no active parameter, the values are 20, 10, 0.0 and
            // then 10, 20, 0.0.
            string label = ((value == Variant.Three) ? string.Format(StringPool.LazyText165(), Strings2.Ic(), BelowMLZ.Value, AboveMLZ.Value, GetActiveParameter()?.Value ?? 0.0) : string.Format(StringPool.LazyText165(), Strings2.Ic(), HorizontalColumnDistance.Value, AboveMLZ.Value, GetActiveParameter()?.Value ?? 0.0));
            string label2 = ((value == Variant.Three) ? string.Format(StringPool.LazyText166(), Strings2.jV(), AboveMLZ.Value, BelowMLZ.Value, GetActiveParameter()?.Value ?? 0.0) : string.Format(StringPool.LazyText166(), Strings2.jV(), AboveMLZ.Value, HorizontalColumnDistance.Value, GetActiveParameter()?.Value ?? 0.0));
            CustomComboBoxItemContract[] items = new CustomComboBoxItemContract[2]
            {
                new CustomComboBoxItemContract(label, (object)Route.Primary),
                new CustomComboBoxItemContract(label2, (object)Route.Secondary)
            };
            // Repopulating replaces the items, so the previous index is read first and restored
            // afterwards, keeping the user's choice of route.
            int selectedIndex = GetProfileCombo().A().SelectedIndex;
            GetProfileCombo().A().A(Strings2.js(), items, null, null);
            GetProfileCombo().A().SelectedIndex = selectedIndex;
            GetProfileCombo().A().a(items[selectedIndex]);
        }

        /// <summary>
        /// Standard INotifyPropertyChanged raise. Nothing happens when there are no subscribers.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void RaiseStateChanged(string paramName, int Style)
        {
            // Copies the delegate to a local variable first, so an unsubscribe between the null
            // check and the call cannot leave a null delegate to invoke.
            StateChangedHandler handler = stateChanged;
            if (handler != null)
            {
                ChangeArgs args = new ChangeArgs();
                args.SetId(paramName);
                args.SetValue(Style);
                handler(args);
            }
        }

        public GridControl GetLayoutGrid()
        {
            return layoutGrid;
        }

        /// <summary>
        /// Static, so it is initialised before any constructor runs and is ready when the tables
        /// are built.
        /// </summary>
        private static readonly Unit mm1 = TFlex.Application.Units.CommonUnits.Milimeter;

        /// <summary>
        /// Per-field record stored in the dictionary. The label becomes the StateChanged id, the
        /// hint becomes a PropertyChanged name when notifyDetails is set, and the row is what
        /// ApplyMode shows or hides.
        /// </summary>
        private class ParameterRow
        {
            private string label;

            private string hint;

            private Parameter relatedParameter;

            private GridRow row;

            public string GetLabel()
            {
                return label;
            }

            public void SetLabel(string value)
            {
                label = value;
            }

            public string GetHint()
            {
                return hint;
            }

            public void SetHint(string value)
            {
                hint = value;
            }

            public Parameter GetParameter()
            {
                return relatedParameter;
            }

            public void SetParameter(Parameter value)
            {
                relatedParameter = value;
            }

            public GridRow GetRow()
            {
                return row;
            }

            public void SetRow(GridRow value)
            {
                row = value;
            }
        }

        /// <summary>
        /// Signature of StateChanged subscribers. ChangeArgs carries the row label as its id and
        /// the style number as its value.
        /// </summary>
        public delegate void StateChangedHandler(ChangeArgs args);
    }

    /// <summary>
    /// Supplies the display text for each Variant and Channel when the combo box items are built.
    /// </summary>
    internal static class EnumLabels
    {
        internal static string ViewModeLabel(Variant value)
        {
            switch (value)
            {
                case Variant.Zero:
                    return Strings2.cw();
                case Variant.One:
                    return Strings2.dE();
                case Variant.Two:
                    return Strings2.Iu();
                case Variant.Three:
                    return Strings2.bG();
                case Variant.Four:
                    return Strings2.MD();
                // Values outside the listed members, such as an integer cast to Variant, fall back
                // to their ToString text.
                default:
                    return value.ToString();
            }
        }

        internal static string UnitModeLabel(Channel value)
        {
            switch (value)
            {
                case Channel.Alpha:
                    return Strings2.cu();
                case Channel.Beta:
                    return Strings2.cU();
                case Channel.Gamma:
                    return Strings2.cV();
                // Same fallback as for Variant: any unlisted Channel value is shown by its
                // ToString text.
                default:
                    return value.ToString();
            }
        }
    }
}

/*
 * Builds and drives a parameter dialog panel made of labels, eight combo boxes hosted as native
 * controls, three check boxes and three groups of seven millimetre rows, where each row is tied to
 * its own model Parameter. InitializeControls must run first, because it creates every control and
 * fills BindingEntries. BuildGrid and its helper builders then read those entries to place the
 * controls in an eight-row grid and sort them into the AllControls, PrimaryControls,
 * SecondaryControls and GridRootControls lists. ReloadItems and RebuildItems refill combo item
 * lists while IsRefreshing is held true. UpdateControlStates reads the mode, count and scale
 * selections and enables or disables rows and toggles to match. OnBindingValueChanged is handed to
 * each binding when it is registered.
 */
namespace ParameterDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using TFlex;
    using TFlex.Dialogs;
    using TFlex.Model;
    using TFlex.Model.Units;

    using Layout;

    using Localization;

    using Labels;

    using BoltOptions;

    using WELBETOR.RalreRio.Presentation.Controls;
    using WELBETOR.RalreRio.Presentation.Controls.Contracts;

    using ParameterModel;
    using UnitConverter = ParameterModel.UnitConverter;
    using ParameterRow = ParameterDialogs.Layout.ParameterRow;

    using BoltEnums;
    using BoltLayouts;

    /// <summary>
    /// Holds every control of the panel together with its row state. The protected fields and
    /// builders can be reached from derived classes.
    /// </summary>
    public class ParameterPanel
    {
        /// <summary>
        /// Set to true while combo item lists are being refilled, then put back to its earlier
        /// value. It is exposed publicly through IsRefreshing2.
        /// </summary>
        protected bool IsRefreshing = false;
        /// <summary>
        /// The arrangement kind. ReloadItems uses it to pick value items, and BuildScaleGrid reads
        /// it once to choose the layout, so it has to be set before BuildGrid runs for that layout
        /// to take effect.
        /// </summary>
        protected ArrangementKind ViewMode2;
        protected ArrayTypeInfo ViewSettings;
        /// <summary>
        /// None of these four lists is assigned in this class, yet the builders call Add and
        /// AddRange on them. They must therefore be assigned before BuildGrid, or it throws
        /// NullReferenceException. AllControls receives every registered input, while Primary and
        /// Secondary receive selected subsets.
        /// </summary>
        protected List<BaseControl> AllControls;
        protected List<BaseControl> SecondaryControls;
        protected List<BaseControl> PrimaryControls;
        protected List<BaseControl> GridRootControls;
        /// <summary>
        /// Ordered the same way as the rows in LeftGroup, so index i is both the row position and
        /// the ordinal written into that row's tag. UpdateControlStates enables a leading run of
        /// this list and disables the rest.
        /// </summary>
        protected List<ParameterBinding> LeftBindings;
        /// <summary>
        /// Same ordering rule as LeftBindings, for the rows of RightGroup.
        /// </summary>
        protected List<ParameterBinding> RightBindings;
        /// <summary>
        /// Holds the first five rows of ScaleGroup; the two trailing bindings are kept out of it.
        /// </summary>
        private List<ParameterBinding> extraBindings;
        /// <summary>
        /// Each host wraps one of the combo boxes below, and the builders place the hosts, not the
        /// combos, into grids.
        /// </summary>
        protected NativeControl ModeComboHost;
        protected NativeControl LeftCountHost;
        protected NativeControl RightCountHost;
        protected NativeControl LeftChoiceHost;
        protected NativeControl ValueHost;
        protected NativeControl AltValueHost;
        protected NativeControl ScaleHost;
        protected NativeControl AltScaleHost;
        /// <summary>
        /// Each row owns one Parameter that starts at 0.0. The fields are readonly, so the object
        /// that a BindingEntries entry points to stays the same for the panel's lifetime.
        /// </summary>
        private readonly TFlex.Model.Parameter leftParameter1 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter leftParameter2 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter leftParameter3 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter leftParameter4 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter leftParameter5 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter leftParameter6 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter leftParameter7 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter rightParameter1 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter rightParameter2 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter rightParameter3 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter rightParameter4 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter rightParameter5 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter rightParameter6 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter rightParameter7 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter extraParameter1 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter extraParameter2 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter extraParameter3 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter extraParameter4 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter extraParameter5 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter extraParameter6 = new TFlex.Model.Parameter(0.0);
        private readonly TFlex.Model.Parameter extraParameter7 = new TFlex.Model.Parameter(0.0);
        /// <summary>
        /// The three row groups are created in InitializeControls with seven rows each, and their
        /// containers are later placed by BuildLeftPanel and BuildScaleGrid.
        /// </summary>
        protected ParameterGroup LeftGroup;
        protected ParameterGroup RightGroup;
        protected ParameterGroup ScaleGroup;

        /// <summary>
        /// Maps each binding to its row data. Lookups for a binding that was never registered throw
        /// KeyNotFoundException, and registering the same binding twice throws ArgumentException
        /// from Add.
        /// </summary>
        protected readonly Dictionary<ParameterBinding, ParameterEntry> BindingEntries =
            new Dictionary<ParameterBinding, ParameterEntry>();

        public bool IsInitialized { get; set; }

        public int ActiveIndex { get; set; }

        /// <summary>
        /// Only UpdateControlStates reads this flag, and only as part of its early-exit condition.
        /// </summary>
        public bool IsDirty { get; set; }

        public bool IsLocked { get; set; }

        /// <summary>
        /// Remains null until BuildGrid runs.
        /// </summary>
        public GridControl ContentGrid { get; set; }

        private StaticTextControl CaptionLabel { get; set; }

        protected StaticTextControl HeaderLabel { get; set; }

        protected StaticTextControl FooterLabel { get; set; }

        protected StaticTextControl PrefixLabel { get; set; }

        protected StaticTextControl SuffixLabel { get; set; }

        protected StaticTextControl DescriptionLabel { get; set; }

        protected StaticTextControl HintLabel { get; set; }

        public CustomComboBox ModeCombo { get; set; }

        public CustomComboBox LeftCountCombo { get; set; }

        public CustomComboBox RightCountCombo { get; set; }

        public CustomComboBox LeftChoiceCombo { get; set; }

        public CustomComboBox ValueCombo { get; set; }

        public CustomComboBox AltValueCombo { get; set; }

        public CustomComboBox ScaleCombo { get; set; }

        public CustomComboBox AltScaleCombo { get; set; }

        public ToggleControl FirstToggle { get; set; }

        public ToggleControl SecondToggle { get; set; }

        public ToggleControl ThirdToggle { get; set; }

        /// <summary>
        /// Unlike the other bindings this one has a public setter. Assigning it does not change
        /// LeftBindings or BindingEntries, which keep the binding created in InitializeControls.
        /// </summary>
        public ParameterBinding LeftBinding1 { get; set; }

        public ParameterBinding LeftBinding2 { get; private set; }

        public ParameterBinding LeftBinding3 { get; private set; }

        public ParameterBinding LeftBinding4 { get; private set; }

        public ParameterBinding LeftBinding5 { get; private set; }

        public ParameterBinding LeftBinding6 { get; private set; }

        public ParameterBinding LeftBinding7 { get; private set; }

        public ParameterBinding RightBinding1 { get; private set; }

        public ParameterBinding RightBinding2 { get; private set; }

        public ParameterBinding RightBinding3 { get; private set; }

        public ParameterBinding RightBinding4 { get; private set; }

        public ParameterBinding RightBinding5 { get; private set; }

        public ParameterBinding RightBinding6 { get; private set; }

        public ParameterBinding RightBinding7 { get; private set; }

        public ParameterBinding ExtraBinding1 { get; private set; }

        public ParameterBinding ExtraBinding2 { get; private set; }

        public ParameterBinding ExtraBinding3 { get; private set; }

        public ParameterBinding ExtraBinding4 { get; private set; }

        public ParameterBinding ExtraBinding5 { get; private set; }

        public ParameterBinding TrailingBinding1 { get; private set; }

        public ParameterBinding TrailingBinding2 { get; private set; }

        /// <summary>
        /// Public access to the protected IsRefreshing field, with no extra logic in either
        /// accessor.
        /// </summary>
        public bool IsRefreshing2
        {
            get
            {
                return this.IsRefreshing;
            }
            set
            {
                this.IsRefreshing = value;
            }
        }

        /// <summary>
        /// Public access to ViewMode2. Changing it after BuildGrid does not rebuild the scale grid.
        /// </summary>
        public ArrangementKind ViewMode
        {
            get
            {
                return this.ViewMode2;
            }
            set
            {
                this.ViewMode2 = value;
            }
        }

        /// <summary>
        /// Per-binding record. DisplayName comes from the tag's A(), Suffix is the second text cell
        /// of the row, and BoundControl is the whole row.
        /// </summary>
        protected class ParameterEntry
        {
            public ParameterBinding Binding { get; set; }

            public string DisplayName { get; set; }

            public string Suffix { get; set; }

            public TFlex.Model.Parameter BoundParameter { get; set; }

            public ControlSet BoundControl { get; set; }

            public TFlex.Model.Parameter b() => this.BoundParameter;
        }

        /// <summary>
        /// Wraps a combo box in a WPFWindow inside a NativeControl under the id it is given.
        /// </summary>
        private static NativeControl CreateHost(string ad, CustomComboBox ae)
        {
            var magic = new NativeControl(ad, new WPFWindow(ae));

            return magic;
        }

        /// <summary>
        /// Creates every control and binding. BuildLeftPanel, BuildScaleGrid and
        /// UpdateControlStates index BindingEntries and the binding lists, so this must run before
        /// any of them.
        /// </summary>
        protected void InitializeControls()
        {
            // Each label takes an id from StringTable and its display text from CommandActions.
            this.CaptionLabel = new StaticTextControl(StringTable.GetString59());
            this.CaptionLabel.Text = CommandActions.QK();

            this.HeaderLabel = new StaticTextControl(StringTable.GetString60());
            this.HeaderLabel.Text = CommandActions.pu();

            this.FooterLabel = new StaticTextControl(StringTable.GetString61());
            this.FooterLabel.Text = CommandActions.pV();

            this.PrefixLabel = new StaticTextControl(StringTable.GetString62());
            this.PrefixLabel.Text = CommandActions.pv();

            this.SuffixLabel = new StaticTextControl(StringTable.GetString63());
            this.SuffixLabel.Text = CommandActions.pZ();

            this.DescriptionLabel = new StaticTextControl(StringTable.GetString64());
            this.DescriptionLabel.Text = CommandActions.Qh();

            this.HintLabel = new StaticTextControl(StringTable.GetString65());
            this.HintLabel.Text = CommandActions.pr();

            this.ModeCombo = new CustomComboBox();
            this.LeftCountCombo = new CustomComboBox();
            this.RightCountCombo = new CustomComboBox();
            this.LeftChoiceCombo = new CustomComboBox();
            this.ValueCombo = new CustomComboBox();
            this.AltValueCombo = new CustomComboBox();
            this.ScaleCombo = new CustomComboBox();
            this.AltScaleCombo = new CustomComboBox();
            // Each host gets a fresh GUID string as its id, so no two hosts share one even across
            // panel instances.
            this.ModeComboHost = CreateHost(Guid.NewGuid().ToString(), this.ModeCombo);
            this.LeftCountHost = CreateHost(Guid.NewGuid().ToString(), this.LeftCountCombo);
            this.RightCountHost = CreateHost(Guid.NewGuid().ToString(), this.RightCountCombo);
            this.LeftChoiceHost = CreateHost(Guid.NewGuid().ToString(), this.LeftChoiceCombo);
            this.ValueHost = CreateHost(Guid.NewGuid().ToString(), this.ValueCombo);
            this.AltValueHost = CreateHost(Guid.NewGuid().ToString(), this.AltValueCombo);
            this.ScaleHost = CreateHost(Guid.NewGuid().ToString(), this.ScaleCombo);
            this.AltScaleHost = CreateHost(Guid.NewGuid().ToString(), this.AltScaleCombo);

            // All three toggles start unchecked. While FirstToggle or SecondToggle is unchecked,
            // UpdateControlStates enables at most one row of the matching group.
            this.FirstToggle = new ToggleControl(StringTable.GetString66());
            this.FirstToggle.Type = ToggleControlType.CheckBox;
            this.FirstToggle.Text = CommandActions.pz();
            this.FirstToggle.CheckState = CheckState.Unchecked;

            this.SecondToggle = new ToggleControl(StringTable.GetString67());
            this.SecondToggle.Type = ToggleControlType.CheckBox;
            this.SecondToggle.Text = CommandActions.QA();
            this.SecondToggle.CheckState = CheckState.Unchecked;

            this.ThirdToggle = new ToggleControl(StringTable.GetString68());
            this.ThirdToggle.Type = ToggleControlType.CheckBox;
            this.ThirdToggle.Text = CommandActions.QM();
            this.ThirdToggle.CheckState = CheckState.Unchecked;

            // The count of 7 matches the seven rows passed in next, and all three groups share the
            // same 0.2/0.35/0.45 column ratios from CreateColumnRatios.
            this.LeftGroup = new ParameterGroup(new GroupOwner(), CreateColumnRatios(), 7, ChoiceOptions.Options);
            // Each left row's first cell is the title text joined to a per-row string, and its tag
            // is built from that same joined string, so the label and the tag text match.
            this.LeftGroup.A(new ParameterRow[]
                             {
                                 this.CreateParameterRow(ResourceStrings.GetTitle() + StringTable.GetString69(), StringTable.GetString70(), this.leftParameter1, new ControlTag(ResourceStrings.GetTitle() + StringTable.GetString69()), out var leftBinding1),
                                 this.CreateParameterRow(ResourceStrings.GetTitle() + StringTable.GetString71(), StringTable.GetString72(), this.leftParameter2, new ControlTag(ResourceStrings.GetTitle() + StringTable.GetString71()), out var leftBinding2),
                                 this.CreateParameterRow(ResourceStrings.GetTitle() + StringTable.GetString73(), StringTable.GetString74(), this.leftParameter3, new ControlTag(ResourceStrings.GetTitle() + StringTable.GetString73()), out var leftBinding3),
                                 this.CreateParameterRow(ResourceStrings.GetTitle() + StringTable.GetString75(), StringTable.GetString76(), this.leftParameter4, new ControlTag(ResourceStrings.GetTitle() + StringTable.GetString75()), out var leftBinding4),
                                 this.CreateParameterRow(ResourceStrings.GetTitle() + StringTable.GetString77(), StringTable.GetString78(), this.leftParameter5, new ControlTag(ResourceStrings.GetTitle() + StringTable.GetString77()), out var leftBinding5),
                                 this.CreateParameterRow(ResourceStrings.GetTitle() + StringTable.GetString79(), StringTable.GetString80(), this.leftParameter6, new ControlTag(ResourceStrings.GetTitle() + StringTable.GetString79()), out var leftBinding6),
                                 this.CreateParameterRow(ResourceStrings.GetTitle() + StringTable.GetString81(), StringTable.GetString82(), this.leftParameter7, new ControlTag(ResourceStrings.GetTitle() + StringTable.GetString81()), out var leftBinding7)
                             });

            // The right rows reuse the same per-row strings as the left ones but with the
            // description prefix, so left and right rows pair up by index.
            this.RightGroup = new ParameterGroup(new GroupOwner(), CreateColumnRatios(), 7, ChoiceOptions.Options);
            this.RightGroup.A(new ParameterRow[]
                              {
                                  this.CreateParameterRow(ResourceStrings.GetDescription() + StringTable.GetString69(), StringTable.GetString70(), this.rightParameter1, new ControlTag(ResourceStrings.GetDescription() + StringTable.GetString69()), out var rightBinding1),
                                  this.CreateParameterRow(ResourceStrings.GetDescription() + StringTable.GetString71(), StringTable.GetString72(), this.rightParameter2, new ControlTag(ResourceStrings.GetDescription() + StringTable.GetString71()), out var rightBinding2),
                                  this.CreateParameterRow(ResourceStrings.GetDescription() + StringTable.GetString73(), StringTable.GetString74(), this.rightParameter3, new ControlTag(ResourceStrings.GetDescription() + StringTable.GetString73()), out var rightBinding3),
                                  this.CreateParameterRow(ResourceStrings.GetDescription() + StringTable.GetString75(), StringTable.GetString76(), this.rightParameter4, new ControlTag(ResourceStrings.GetDescription() + StringTable.GetString75()), out var rightBinding4),
                                  this.CreateParameterRow(ResourceStrings.GetDescription() + StringTable.GetString77(), StringTable.GetString78(), this.rightParameter5, new ControlTag(ResourceStrings.GetDescription() + StringTable.GetString77()), out var rightBinding5),
                                  this.CreateParameterRow(ResourceStrings.GetDescription() + StringTable.GetString79(), StringTable.GetString80(), this.rightParameter6, new ControlTag(ResourceStrings.GetDescription() + StringTable.GetString79()), out var rightBinding6),
                                  this.CreateParameterRow(ResourceStrings.GetDescription() + StringTable.GetString81(), StringTable.GetString82(), this.rightParameter7, new ControlTag(ResourceStrings.GetDescription() + StringTable.GetString81()), out var rightBinding7)
                              });

            // The first five rows become ExtraBinding1–5, and the last two become TrailingBinding1
            // and TrailingBinding2.
            this.ScaleGroup = new ParameterGroup(new GroupOwner(), CreateColumnRatios(), 7, ChoiceOptions.Options);
            this.ScaleGroup.A(new ParameterRow[]
                              {
                                  this.CreateParameterRow(CommandActions.B(), CommandActions.pT(), this.extraParameter1, new ControlTag(StringTable.GetString23()), out var extraBinding1),
                                  this.CreateParameterRow(CommandActions.B(), CommandActions.QI(), this.extraParameter2, new ControlTag(StringTable.GetString3()), out var extraBinding2),
                                  this.CreateParameterRow(CommandActions.aW(), CommandActions.Cz(), this.extraParameter3, new ControlTag(StringTable.GetString24()), out var extraBinding3),
                                  this.CreateParameterRow(CommandActions.BV(), CommandActions.QL(), this.extraParameter4, new ControlTag(StringTable.GetString5()), out var extraBinding4),
                                  this.CreateParameterRow(CommandActions.CU(), CommandActions.QJ(), this.extraParameter5, new ControlTag(StringTable.GetString6()), out var extraBinding5),
                                  this.CreateParameterRow(CommandActions.QY(), CommandActions.Qm(), this.extraParameter6, new ControlTag(StringTable.GetString21()), out var trailingBinding1),
                                  this.CreateParameterRow(CommandActions.Qy(), CommandActions.QN(), this.extraParameter7, new ControlTag(StringTable.GetString22()), out var trailingBinding2)
                              });

            // The out variables only receive their values inside the array initializers above, so
            // the properties can be copied from them only after all three groups are built.
            this.LeftBinding1 = leftBinding1;
            this.LeftBinding2 = leftBinding2;
            this.LeftBinding3 = leftBinding3;
            this.LeftBinding4 = leftBinding4;
            this.LeftBinding5 = leftBinding5;
            this.LeftBinding6 = leftBinding6;
            this.LeftBinding7 = leftBinding7;
            this.RightBinding1 = rightBinding1;
            this.RightBinding2 = rightBinding2;
            this.RightBinding3 = rightBinding3;
            this.RightBinding4 = rightBinding4;
            this.RightBinding5 = rightBinding5;
            this.RightBinding6 = rightBinding6;
            this.RightBinding7 = rightBinding7;
            this.ExtraBinding1 = extraBinding1;
            this.ExtraBinding2 = extraBinding2;
            this.ExtraBinding3 = extraBinding3;
            this.ExtraBinding4 = extraBinding4;
            this.ExtraBinding5 = extraBinding5;
            this.TrailingBinding1 = trailingBinding1;
            this.TrailingBinding2 = trailingBinding2;

            // The list order follows LeftBinding1 to LeftBinding7, which is also the row order in
            // LeftGroup.
            this.LeftBindings = new List<ParameterBinding>
                    {
                        this.LeftBinding1, this.LeftBinding2, this.LeftBinding3, this.LeftBinding4, this.LeftBinding5, this.LeftBinding6, this.LeftBinding7
                    };
            this.RightBindings = new List<ParameterBinding>
                    {
                        this.RightBinding1, this.RightBinding2, this.RightBinding3, this.RightBinding4, this.RightBinding5, this.RightBinding6, this.RightBinding7
                    };

            // The ordinal written here equals the list index, so for example LeftBinding3's tag is
            // given 2.
            for(var i = 0; i < this.LeftBindings.Count; i++)
            {
                ((ControlTag)this.LeftBindings[i].H())
                    .A(i);//Устанавливаем порядковый номер
            }

            for(var i = 0; i < this.RightBindings.Count; i++)
            {
                ((ControlTag)this.RightBindings[i].H())
                    .A(i);//Устанавливаем порядковый номер
            }

            // Only ExtraBinding1–5 are collected here.
            this.extraBindings = new List<ParameterBinding>
                    {
                        this.ExtraBinding1, this.ExtraBinding2, this.ExtraBinding3, this.ExtraBinding4, this.ExtraBinding5
                    };
        }

        /// <summary>
        /// Refills only the value combo, choosing items by both the given mode and ViewMode2.
        /// </summary>
        public void ReloadItems(BoltArrayMode ad)
        {
            // The earlier flag is restored afterwards rather than cleared, so a call made while
            // the flag was already true leaves it true.
            var valueBackup = this.IsRefreshing;
            this.IsRefreshing = true;

            var diameterData = ComboItemFactory.GetItemsByModeAndKind(ad, this.ViewMode2);

            this.SetValueItems(diameterData);

            this.IsRefreshing = valueBackup;
        }

        /// <summary>
        /// Refills the left count, right count and left choice combos for the given mode, all under
        /// the same save-and-restore of IsRefreshing.
        /// </summary>
        public void RebuildItems(BoltArrayMode ad)
        {
            var valueBackup = this.IsRefreshing;
            this.IsRefreshing = true;

            // minRow goes to the left count combo, maxRow (the default-bearing list) to the right
            // count combo, and lengthData to the left choice combo.
            var minRow = ComboItemFactory.GetItemsByMode(ad);
            var maxRow = ComboItemFactory.GetItemsByModeWithDefault(ad);
            var lengthData = ComboItemFactory.GetItemsByModeAlt(ad);

            this.SetLeftCountItems(minRow);
            this.SetRightCountItems(maxRow);
            this.SetLeftChoiceItems(lengthData);

            this.IsRefreshing = valueBackup;
        }

        /// <summary>
        /// The Set*Items methods pass StringTable.GetString83(), the new items, null and
        /// GridLength.Auto to the combo's A() object. SetValueItems alone takes a different path
        /// when items are already present.
        /// </summary>
        protected void SetLeftChoiceItems(CustomComboBoxItemContract[] ad)
        {
            this.LeftChoiceCombo.A()
                .A(StringTable.GetString83(), ad, null, GridLength.Auto);
        }

        protected void SetRightCountItems(CustomComboBoxItemContract[] ad)
        {
            this.RightCountCombo.A()
                .A(StringTable.GetString83(), ad, null, GridLength.Auto);
        }

        protected void SetLeftCountItems(CustomComboBoxItemContract[] ad)
        {
            this.LeftCountCombo.A()
                .A(StringTable.GetString83(), ad, null, GridLength.Auto);
        }

        protected void SetAltScaleItems(CustomComboBoxItemContract[] ad)
        {
            this.AltScaleCombo.A()
                .A(StringTable.GetString83(), ad, null, GridLength.Auto);
        }

        protected void SetAltValueItems(CustomComboBoxItemContract[] ad)
        {
            this.AltValueCombo.A()
                .A(StringTable.GetString83(), ad, null, GridLength.Auto);
        }

        /// <summary>
        /// Keeps the selected position across a refill whenever the combo already has items. On a
        /// first fill, or when the item list is null or empty, it falls back to the same
        /// four-argument call the other setters use.
        /// </summary>
        protected void SetValueItems(CustomComboBoxItemContract[] ad)
        {
            if(this.ValueCombo?.A()?.Items != null)
            {
                if(this.ValueCombo
                       ?.A()
                       ?.Items?.Count() !=
                   0)
                {
                    // The index is read before the items are replaced, because the replacement
                    // changes what Items holds.
                    var propCCB = this.ValueCombo
                                      .A()
                                      .SelectedIndex;

                    this.ValueCombo
                        .A()
                        .A(ad);
                    // The item is taken by the old index from the new list. If 3 was selected and
                    // the new list has only two items, ElementAtOrDefault returns null, and that
                    // null is what gets passed on.
                    var item = this.ValueCombo
                                   .A()
                                   .Items
                                   .ElementAtOrDefault(propCCB);
                    this.ValueCombo
                        .A()
                        .a(item);
                }
                else
                {
                    // This branch runs when Items exists but is empty, and it uses the same call
                    // as the null case below.
                    this.ValueCombo
                        .A()
                        .A(StringTable.GetString83(), ad, null, GridLength.Auto);
                }
            }
            else
            {
                this.ValueCombo
                    .A()
                    .A(StringTable.GetString83(), ad, null, GridLength.Auto);
            }
        }

        protected void SetModeItems(CustomComboBoxItemContract[] ad)
        {
            this.ModeCombo
                .A()
                .A(StringTable.GetString83(), ad, null, GridLength.Auto);
        }

        protected void SetScaleItems(CustomComboBoxItemContract[] ad)
        {
            this.ScaleCombo
                .A()
                .A(StringTable.GetString83(), ad, null, GridLength.Auto);
        }

        /// <summary>
        /// Lays out an 8×1 grid. From top to bottom the rows hold the third toggle, the mode combo,
        /// the value combo, the description label, the scale block, the hint label, the count
        /// combos and the two row groups.
        /// </summary>
        protected void BuildGrid()
        {
            this.ContentGrid = new GridControl(StringTable.GetString84(), 8, 1);

            var gridLeft = this.BuildThirdToggleGrid();
            this.GridRootControls.Add(gridLeft);
            this.ContentGrid
                .SetControl(0, 0, gridLeft);

            // The mode grid is placed at row 1 but not added to GridRootControls, whereas all
            // seven other row grids are.
            var gridRight = this.BuildModeGrid();
            this.ContentGrid
                .SetControl(1, 0, gridRight);

            var gridTopBoltData = this.BuildValueGrid();
            this.GridRootControls.Add(gridTopBoltData);
            this.ContentGrid
                .SetControl(2, 0, gridTopBoltData);

            var gridPlasticCoveringData = this.BuildDescriptionGrid();
            this.GridRootControls.Add(gridPlasticCoveringData);
            this.ContentGrid
                .SetControl(3, 0, gridPlasticCoveringData);

            var gridLeftRightFacings = this.BuildScaleGrid();
            this.GridRootControls.Add(gridLeftRightFacings);
            this.ContentGrid
                .SetControl(4, 0, gridLeftRightFacings);

            var gridFacings = this.BuildHintGrid();
            this.GridRootControls.Add(gridFacings);
            this.ContentGrid
                .SetControl(5, 0, gridFacings);

            var grid = this.BuildRightPanel();
            this.GridRootControls.Add(grid);
            this.ContentGrid
                .SetControl(6, 0, grid);

            var gridCompensationData = this.BuildLeftPanel();
            this.GridRootControls.Add(gridCompensationData);
            this.ContentGrid
                .SetControl(7, 0, gridCompensationData);
        }

        /// <summary>
        /// A single cell holding ThirdToggle. The toggle itself is not added to any of the control
        /// lists.
        /// </summary>
        protected GridControl BuildThirdToggleGrid()
        {
            var grid = new GridControl(StringTable.GetString85(), 1, 1);
            grid.SetControl(0, 0, this.ThirdToggle);

            return grid;
        }

        /// <summary>
        /// SetAutoWidth(0) is applied to the only column. HintLabel is recorded in both AllControls
        /// and PrimaryControls.
        /// </summary>
        protected GridControl BuildHintGrid()
        {
            var grid = new GridControl(StringTable.GetString86(), 1, 1);
            grid.SetAutoWidth(0);
            grid.SetControl(0, 0, this.HintLabel);

            this.AllControls.AddRange(new List<BaseControl>
                        {
                            this.HintLabel
                        });
            this.PrimaryControls.AddRange(new List<BaseControl>
                        {
                            this.HintLabel
                        });

            return grid;
        }

        /// <summary>
        /// Places FirstToggle above LeftGroup and SecondToggle above RightGroup, then sets these
        /// two stacks side by side. Every row of both groups goes into AllControls, but only the
        /// first row of each goes into PrimaryControls.
        /// </summary>
        protected GridControl BuildLeftPanel()
        {
            var grid = new GridControl(StringTable.GetString87(), 2, 1);
            grid.SetControl(0, 0, this.FirstToggle);
            this.AllControls.AddRange(new List<BaseControl>
                        {
                            this.FirstToggle
                        });
            grid.SetControl(1, 0, this.LeftGroup.A());
            for(var i = 0; i < this.LeftBindings.Count; i++)
            {
                // Takes the row stored in BoundControl, calls A() on it and maps each element
                // through A() to get that row's BaseControls. This relies on InitializeControls
                // having filled BindingEntries.
                this.AllControls.AddRange(this.BindingEntries[this.LeftBindings[i]]
                                      .BoundControl
                                      .A()
                                      .Select(magic =>
                                                  magic.A()));
            }

            // Only index 0 is used, so PrimaryControls gets just the first left row.
            this.PrimaryControls.AddRange(this.BindingEntries[this.LeftBindings[0]]
                                  .BoundControl
                                  .A()
                                  .Select(magic =>
                                              magic.A()));

            var compensationParameterGrid1 = new GridControl(StringTable.GetString88(), 2, 1);
            compensationParameterGrid1.SetControl(0, 0, this.SecondToggle);
            this.AllControls.AddRange(new List<BaseControl>
                        {
                            this.SecondToggle
                        });
            compensationParameterGrid1.SetControl(1, 0, this.RightGroup.A());

            for(var i = 0; i < this.RightBindings.Count; i++)
            {
                this.AllControls.AddRange(this.BindingEntries[this.RightBindings[i]]
                                      .BoundControl
                                      .A()
                                      .Select(magic =>
                                                  magic.A()));
            }

            this.PrimaryControls.AddRange(this.BindingEntries[this.RightBindings[0]]
                                  .BoundControl
                                  .A()
                                  .Select(magic =>
                                              magic.A()));

            // 0.48 + 0.04 + 0.48 = 1.0. The middle column is left empty, so it acts as a gap
            // between the two halves.
            var grid2 = new GridControl(StringTable.GetString89(), 1, 3)
                        {
                            WidthRatios =
                            {
                                [0] =
                                0.48,
                                [1] =
                                0.04,
                                [2] =
                                0.48
                            }
                        };
            grid2.SetControl(0, 0, grid);
            grid2.SetControl(0, 2, compensationParameterGrid1);

            return grid2;
        }

        /// <summary>
        /// Builds a 2×3 block of scale combos above ScaleGroup, followed by a separator. ScaleHost
        /// counts as primary, while AltScaleHost and ExtraBinding2's row count as secondary.
        /// </summary>
        protected GridControl BuildScaleGrid()
        {
            var grid = new GridControl(StringTable.GetString90(), 2, 3);

            // In this arrangement AltValueHost takes the left column and both scale combos move to
            // the right column. In every other arrangement the scale combos stack in the left
            // column and AltValueHost is not placed.
            if(this.ViewMode2 == ArrangementKind.BytTypeSP_GOST_8791_8796_10607)
            {
                grid.SetControl(0, 0, this.AltValueHost);
                grid.SetControl(0, 2, this.ScaleHost);
                grid.SetControl(1, 2, this.AltScaleHost);
            }
            else
            {
                grid.SetControl(0, 0, this.ScaleHost);
                grid.SetControl(1, 0, this.AltScaleHost);
            }

            // The row span is set on cell (0,0) in both layouts, whichever host sits there.
            grid.SetRowSpan(0, 0, 2);
            grid.HeightRatios[0] =
                GridControl.AutoRatioValue;

            grid.WidthRatios[0] =
                0.48;
            grid.WidthRatios[1] =
                0.04;
            grid.WidthRatios[2] =
                0.48;

            this.AllControls.AddRange(new List<BaseControl>
                        {
                            this.ScaleHost
                        });
            this.PrimaryControls.AddRange(new List<BaseControl>
                        {
                            this.ScaleHost
                        });
            this.SecondaryControls.AddRange(new List<BaseControl>
                        {
                            this.AltScaleHost
                        });

            // Wraps ScaleGroup's container in its own 1×1 grid so it can sit as a single row in
            // grid2.
            var grid1 = new GridControl(StringTable.GetString91(), 1, 1);
            grid1.SetControl(0, 0, this.ScaleGroup.A());

            // Only ExtraBinding1's row goes into AllControls here, the same row is added to
            // PrimaryControls, and ExtraBinding2's row goes only to SecondaryControls.
            this.AllControls.AddRange(this.BindingEntries[this.ExtraBinding1]
                                  .BoundControl
                                  .A()
                                  .Select(magic =>
                                              magic.A()));

            this.PrimaryControls.AddRange(this.BindingEntries[this.ExtraBinding1]
                                  .BoundControl
                                  .A()
                                  .Select(magic =>
                                              magic.A()));
            this.SecondaryControls.AddRange(this.BindingEntries[this.ExtraBinding2]
                                  .BoundControl
                                  .A()
                                  .Select(magic =>
                                              magic.A()));

            // Three rows: the first two get AutoRatioValue heights, and the third holds a
            // separator that closes the block.
            var grid2 = new GridControl(StringTable.GetString25(), 3, 1)
                        {
                            HeightRatios =
                            {
                                [0] =
                                GridControl.AutoRatioValue,
                                [1] =
                                GridControl.AutoRatioValue
                            }
                        };
            grid2.SetControl(0,
                             0,
                             grid);
            grid2.SetControl(1,
                             0,
                             grid1);
            grid2.SetControl(2,
                             0,
                             new SeparatorControl());

            return grid2;
        }

        /// <summary>
        /// A single cell holding DescriptionLabel. The label is not added to any control list.
        /// </summary>
        protected GridControl BuildDescriptionGrid()
        {
            var grid = new GridControl(StringTable.GetString92(), 1, 1);
            grid.SetControl(0, 0, this.DescriptionLabel);

            return grid;
        }

        /// <summary>
        /// Three rows: SuffixLabel, then the value combo host, then a separator.
        /// </summary>
        protected GridControl BuildValueGrid()
        {
            var grid = new GridControl(StringTable.GetString93(), 3, 1);
            grid.SetControl(0, 0, this.SuffixLabel);

            grid.SetControl(1, 0, this.ValueHost);
            grid.SetControl(2, 0, new SeparatorControl());

            return grid;
        }

        /// <summary>
        /// The left half is a 2×2 grid of HeaderLabel and LeftCountHost over PrefixLabel and
        /// LeftChoiceHost, and the right half pairs FooterLabel with RightCountHost. The label
        /// column of each half gets SetAutoWidth(0).
        /// </summary>
        protected GridControl BuildRightPanel()
        {
            var grid = new GridControl(StringTable.GetString94(), 2, 2);
            grid.SetControl(0, 0, this.HeaderLabel);
            grid.SetControl(0, 1, this.LeftCountHost);
            grid.SetControl(1, 0, this.PrefixLabel);
            grid.SetControl(1, 1, this.LeftChoiceHost);
            grid.SetAutoWidth(0);

            var grid1 = new GridControl(StringTable.GetString95(), 1, 2);
            grid1.SetControl(0, 0, this.FooterLabel);
            grid1.SetControl(0, 1, this.RightCountHost);
            grid1.SetAutoWidth(0);

            // The count controls and their labels go to AllControls, while the left choice pair
            // goes only to SecondaryControls.
            this.AllControls.AddRange(new List<BaseControl>
                        {
                            this.HeaderLabel,
                            this.LeftCountHost,
                            this.FooterLabel,
                            this.RightCountHost
                        });
            this.SecondaryControls.AddRange(new List<BaseControl>
                        {
                            this.PrefixLabel,
                            this.LeftChoiceHost
                        });

            var grid2 = new GridControl(StringTable.GetString96(), 1, 3)
                        {
                            WidthRatios =
                            {
                                [0] =
                                0.48,
                                [1] =
                                0.04,
                                [2] =
                                0.48
                            }
                        };
            grid2.SetControl(0, 0, grid);
            grid2.SetControl(0, 2, grid1);

            return grid2;
        }

        /// <summary>
        /// Gives the mode combo host the full width of its one-column grid.
        /// </summary>
        protected GridControl BuildModeGrid()
        {
            var grid = new GridControl(StringTable.GetString97(), 1, 1);
            grid.SetControl(0, 0, this.ModeComboHost);
            grid.WidthRatios[0] =
                1.0;

            return grid;
        }

        #region События

        /// <summary>
        /// Recomputes which toggles and rows are enabled from the current selections. Each check
        /// re-reads Value from ModeCombo.A().A(), so the combos need a current item before this is
        /// called.
        /// </summary>
        public void UpdateControlStates()
        {
            // Early exit. When ThirdToggle is visible, enabled and unchecked and IsDirty is set,
            // only the scale-related row is updated and the method returns, leaving every other
            // control as it was.
            if(this.ThirdToggle
                   .IsVisible &&
               this.ThirdToggle
                   .IsEnabled &&
               this.ThirdToggle.CheckState == CheckState.Unchecked &&
               this.IsDirty)
            {
                // In the linear family the ScaleCombo selection decides ExtraBinding1: a None kind
                // disables it, and any other kind enables it.
                if((BoltArrayMode)this.ModeCombo
                       .A()
                       .A()
                       .Value ==
                   BoltArrayMode.Linear ||
                   (BoltArrayMode)this.ModeCombo
                       .A()
                       .A()
                       .Value ==
                   BoltArrayMode.Staggered ||
                   (BoltArrayMode)this.ModeCombo
                       .A()
                       .A()
                       .Value ==
                   BoltArrayMode.OneSided ||
                   (BoltArrayMode)this.ModeCombo
                       .A()
                       .A()
                       .Value ==
                   BoltArrayMode.TwoSided)
                {
                    if((ComboKind)this.ScaleCombo
                           .A()
                           .A()
                           .Value ==
                       ComboKind.None)
                    {
                        this.SetBindingEnabled(this.ExtraBinding1,
                               false);
                        return;
                    }

                    this.SetBindingEnabled(this.ExtraBinding1,
                           true);
                    return;
                }

                // In circular mode AltScaleCombo decides ExtraBinding2 in the same way. Custom
                // mode falls through to the return below with no change.
                if((BoltArrayMode)this.ModeCombo
                       .A()
                       .A()
                       .Value ==
                   BoltArrayMode.Circular)
                {
                    if((ComboKind)this.AltScaleCombo
                           .A()
                           .A()
                           .Value ==
                       ComboKind.None)
                    {
                        this.SetBindingEnabled(this.ExtraBinding2,
                               false);
                        return;
                    }

                    this.SetBindingEnabled(this.ExtraBinding2,
                           true);
                }

                return;
            }

            // Mode-specific enabling runs first. For the linear family the left and right count
            // logic further down then overrides the per-row state of the left and right bindings;
            // circular and custom return before it, so their disabled rows stay disabled.
            if((BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.Linear ||
               (BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.Staggered ||
               (BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.OneSided ||
               (BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.TwoSided)
            {
                // The linear family enables the hint label, both toggles and every right row,
                // while the extra row ExtraBinding4 is disabled.
                this.HintLabel
                    .IsEnabled = true;
                this.FirstToggle.IsEnabled = true;
                this.SecondToggle.IsEnabled = true;
                for(var i = 0; i < this.RightBindings.Count; i++)
                {
                    this.SetBindingEnabled(this.RightBindings[i],
                           true);
                }

                this.SetBindingEnabled(this.ExtraBinding4,
                       false);

                if((ComboKind)this.ScaleCombo
                       .A()
                       .A()
                       .Value ==
                   ComboKind.None)
                {
                    this.SetBindingEnabled(this.ExtraBinding1,
                           false);
                }
                else
                {
                    this.SetBindingEnabled(this.ExtraBinding1,
                           true);
                }
            }
            else if((BoltArrayMode)this.ModeCombo
                        .A()
                        .A()
                        .Value ==
                    BoltArrayMode.Circular)
            {
                // Circular mode disables the hint label, both toggles and all fourteen left and
                // right rows, and enables only ExtraBinding4 among these.
                this.HintLabel
                    .IsEnabled = false;
                this.FirstToggle.IsEnabled = false;
                this.SecondToggle.IsEnabled = false;
                for(var i = 0; i < this.LeftBindings.Count; i++)
                {
                    this.SetBindingEnabled(this.LeftBindings[i],
                           false);
                }

                for(var i = 0; i < this.RightBindings.Count; i++)
                {
                    this.SetBindingEnabled(this.RightBindings[i],
                           false);
                }

                this.SetBindingEnabled(this.ExtraBinding4,
                       true);

                if((ComboKind)this.AltScaleCombo
                       .A()
                       .A()
                       .Value ==
                   ComboKind.None)
                {
                    this.SetBindingEnabled(this.ExtraBinding2,
                           false);
                }
                else
                {
                    this.SetBindingEnabled(this.ExtraBinding2,
                           true);
                }
            }
            else if((BoltArrayMode)this.ModeCombo
                        .A()
                        .A()
                        .Value ==
                    BoltArrayMode.Custom)
            {
                // Custom mode disables the same controls as circular mode and also ExtraBinding4.
                this.HintLabel
                    .IsEnabled = false;
                this.FirstToggle.IsEnabled = false;
                this.SecondToggle.IsEnabled = false;
                for(var i = 0; i < this.LeftBindings.Count; i++)
                {
                    this.SetBindingEnabled(this.LeftBindings[i],
                           false);
                }

                for(var i = 0; i < this.RightBindings.Count; i++)
                {
                    this.SetBindingEnabled(this.RightBindings[i],
                           false);
                }

                this.SetBindingEnabled(this.ExtraBinding4,
                       false);

                // Both branches pass false, so in custom mode ExtraBinding2 ends up disabled
                // whatever AltScaleCombo holds.
                if((ComboKind)this.AltScaleCombo
                       .A()
                       .A()
                       .Value ==
                   ComboKind.None)
                {
                    this.SetBindingEnabled(this.ExtraBinding2,
                           false);
                }
                else
                {
                    this.SetBindingEnabled(this.ExtraBinding2,
                           false);
                }
            }

            // Circular and custom stop here, so the count-based logic below only runs for the
            // linear family.
            if((BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.Circular ||
               (BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.Custom)
            {
                return;
            }

            // leftFacings is the number of leading left rows to enable. The checks below run in
            // order, and each later check overrides the earlier ones.
            var leftFacings = 0;
            if(this.LeftCountCombo
                   .A()
                   .A() !=
               null)
            {
                // The count minus one, so a selected count of 5 gives 4 rows. The guard leaves the
                // value at 0 when no item is selected.
                leftFacings = (int)this.LeftCountCombo
                                       .A()
                                       .A()
                                       .Value -
                              1;
            }

            // With FirstToggle unchecked, a count of 5 still yields only one enabled row.
            if(this.FirstToggle.CheckState == CheckState.Unchecked)
            {
                leftFacings = 1;
            }

            // A count of 0 or 1 enables no rows, even when the toggle is unchecked.
            if((int)this.LeftCountCombo
                    .A()
                    .A()
                    .Value <=
               1)
            {
                leftFacings = 0;
            }

            // One-sided and two-sided modes always get exactly one left row, whatever the count or
            // toggle says.
            if((BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.OneSided ||
               (BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.TwoSided)
            {
                leftFacings = 1;
            }

            // && binds tighter than ||, so this reads as (leftFacings ≤ 1 and checked) or count ≤
            // 2. For example, count 2 disables FirstToggle in any state, and count 5 with the
            // toggle unchecked leaves it enabled.
            if(leftFacings <=
                   1 &&
               this.FirstToggle.CheckState ==
               CheckState.Checked ||
               (int)this.LeftCountCombo
                   .A()
                   .A()
                   .Value <=
               2)
            {
                this.FirstToggle.IsEnabled = false;
            }
            else
            {
                this.FirstToggle.IsEnabled = true;
            }

            // Rows 0 to leftFacings−1 are enabled and the rest are disabled. A count of 5 with the
            // toggle checked enables rows 0–3 and disables rows 4–6.
            for(var i = 0; i < leftFacings; i++)
            {
                this.SetBindingEnabled(this.LeftBindings[i],
                       true);
            }

            for(var i = leftFacings; i < this.LeftBindings.Count; i++)
            {
                this.SetBindingEnabled(this.LeftBindings[i],
                       false);
            }

            // The same rules as the left side, applied to RightCountCombo, SecondToggle and
            // RightBindings. This read has no null check on the selected item.
            var rightFacings = (int)this.RightCountCombo
                                       .A()
                                       .A()
                                       .Value -
                               1;
            if(this.SecondToggle.CheckState == CheckState.Unchecked)
            {
                rightFacings = 1;
            }

            if((int)this.RightCountCombo
                    .A()
                    .A()
                    .Value <=
               1)
            {
                rightFacings = 0;
            }

            if((BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.OneSided ||
               (BoltArrayMode)this.ModeCombo
                   .A()
                   .A()
                   .Value ==
               BoltArrayMode.TwoSided)
            {
                rightFacings = 1;
            }

            // Same precedence as the left check: (rightFacings ≤ 1 and checked) or count ≤ 2
            // disables SecondToggle.
            if(rightFacings <=
                   1 &&
               this.SecondToggle.CheckState ==
               CheckState.Checked ||
               (int)this.RightCountCombo
                   .A()
                   .A()
                   .Value <=
               2)
            {
                this.SecondToggle.IsEnabled = false;
            }
            else
            {
                this.SecondToggle.IsEnabled = true;
            }

            // After the mode branch above has enabled all right rows, this pair of loops narrows
            // them to the first rightFacings.
            for(var i = 0; i < rightFacings; i++)
            {
                this.SetBindingEnabled(this.RightBindings[i],
                       true);
            }

            for(var i = rightFacings; i < this.RightBindings.Count; i++)
            {
                this.SetBindingEnabled(this.RightBindings[i],
                       false);
            }
        }

        #endregion//События
        #region Методы

        /// <summary>
        /// Builds one three-cell row (label text, second text, binding) and registers its binding.
        /// The binding is returned through ah because the row itself is the return value.
        /// </summary>
        protected ParameterRow CreateParameterRow(string ad, string ae, TFlex.Model.Parameter af, ControlTag ag, out ParameterBinding ah)
        {
            // Every row uses millimetres, taken from the application's common units.
            Unit ai = TFlex.Application.Units.CommonUnits.Milimeter;

            TextCell aj = new TextCell(ad);
            TextCell ak = new TextCell(ae);

            ParameterBinding al = new ParameterBinding(af, ai, ag);

            // Cell order matches the three column ratios from CreateColumnRatios: 0.2, 0.35 and
            // 0.45 of the width.
            ParameterRow am = new ParameterRow(new ControlItem[] { aj, ak, al });

            // The row itself is stored as the entry's BoundControl, so SetBindingEnabled and
            // SetBindingVisible act on the whole row object rather than on the binding alone.
            this.RegisterBinding(al,
                   ag.A(),
                   ae,
                   af,
                   am);

            ah = al;

            return am;
        }

        /// <summary>
        /// Casts the sender to ParameterBinding and looks up its entry, so it throws if the sender
        /// is not a registered binding. It then passes that entry's Parameter and binding.g() to
        /// UnitConverter.A.
        /// </summary>
        private void OnBindingValueChanged(object ad, ValueChangedEventArgs ae)
        {
            var binding = (ParameterBinding)ad;

            UnitConverter.A(this.BindingEntries[binding]
                                .BoundParameter,
                            binding.g());
        }

        /// <summary>
        /// Three ratios that add up to 1.0, matching the three cells each row is built with.
        /// </summary>
        protected static ColumnRatios CreateColumnRatios()
        {
            var array = new ColumnRatios(3);
            array.A(new RatioValue(0.2));
            array.A(new RatioValue(0.35));
            array.A(new RatioValue(0.45));

            return array;
        }

        /// <summary>
        /// Records the entry first and only then passes OnBindingValueChanged to the binding, so
        /// any later handler call finds the binding in BindingEntries.
        /// </summary>
        protected void RegisterBinding(ParameterBinding ad,
                         string ae,
                         string af,
                         TFlex.Model.Parameter ag,
                         ControlSet ah)
        {
            // Add throws ArgumentException if this binding was already registered.
            this.BindingEntries.Add(ad,
                         new ParameterEntry
                         {
                             DisplayName =
                             ae,
                             Suffix =
                             af,
                             BoundParameter =
                             ag,
                             BoundControl =
                             ah
                         });

            ad.a(false);
            // This handler is the only link between the binding and its Parameter in
            // BindingEntries.
            ad.A(this.OnBindingValueChanged);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a binding that was not created by CreateParameterRow.
        /// </summary>
        public TFlex.Model.Parameter GetParameter(ParameterBinding ad)
        {
            return this.BindingEntries[ad].BoundParameter;
        }

        /// <summary>
        /// Calls b() on the row for true and C() on it for false. No control lists are changed.
        /// </summary>
        protected void SetBindingVisible(ParameterBinding ad, bool ae)
        {
            var parameter = this.BindingEntries[ad]
                                .BoundControl;
            if(ae)
            {
                parameter.b();
            }
            else
            {
                parameter.C();
            }
        }

        /// <summary>
        /// Calls c() on the row for true and D() on it for false. UpdateControlStates drives every
        /// row through this method.
        /// </summary>
        protected void SetBindingEnabled(ParameterBinding ad, bool ae)
        {
            var parameter = this.BindingEntries[ad]
                                .BoundControl;
            if(ae)
            {
                parameter.c();
            }
            else
            {
                parameter.D();
            }
        }
        #endregion//Методы

        /// <summary>
        /// The three option strings given to every ParameterGroup.
        /// </summary>
        public static class ChoiceOptions
        {
            /// <summary>
            /// Each read builds a new array, so changing one caller's copy does not affect the
            /// groups.
            /// </summary>
            public static string[] Options
            {
                get
                {
                    return new[]
                           {
                               StringTable.GetString126(), StringTable.GetString127(), StringTable.GetString128()
                           };
                }
            }
        }
    }
}

/*
 * Builds the option tabs of a parameter dialog and the controls inside them. DialogTabBase is an
 * abstract tab that holds a ModelParameters, fills its controls from it while an updating flag is
 * set, and raises change and focus-text events. It also offers static factories for selects,
 * numeric inputs, toggles and three-column labelled grid rows. DimensionTabs and TabTitleFactory
 * turn a tab's type, name and Stage into a title/label pair. ParameterPanelControl builds a frame
 * with a mode select and up to three parameter groups, binds them to a ParameterModel, writes user
 * edits back, and recomputes group visibility and a cascade of enabled states before raising its
 * own changed event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using A;
using a;
using E;
using I;
using l;
using L;
using App.Modeling;
using App.Options.Strings;
using TFlex.Dialogs;
using TFlex.Model;
using Localization = E.Resources2;

namespace App.Options {
    using Enableable = App.Controls.WrappedControlBase;
    using ParameterBinding = App.Controls.TableRow;
    using ParameterItem2 = App.Commands.NameValuePair;
    using Localization = E.Resources2;
    /// <summary>
    /// A subclass supplies CreateContent and RefreshControls and calls BuildControl to install the
    /// content. SetModel then stores the model and fills the controls through RefreshFromModel.
    /// </summary>
    abstract class DialogTabBase : Tab {
        public void AddChanged(EventHandler handler) => changed += handler;
        public void RemoveChanged(EventHandler handler) => changed -= handler;
        public void AddFocusTextChanged(EventHandler<TextEventArgs> handler) => focusTextChanged += handler;
        public void RemoveFocusTextChanged(EventHandler<TextEventArgs> handler) => focusTextChanged -= handler;
        /// <summary>
        /// While true, RaiseChanged does nothing, so controls written by code are not reported as
        /// user edits.
        /// </summary>
        bool updating;
        /// <summary>
        /// The three ratios sum to 1.0 (0.12 + 0.58 + 0.3). CreateDescriptors in
        /// ParameterPanelControl repeats the same values as literals.
        /// </summary>
        internal const double LeftColumnRatio = 0.12;
        internal const double CenterColumnRatio = 0.58;
        internal const double RightColumnRatio = 0.3;
        /// <summary>
        /// Null until SetModel is called; RefreshFromModel returns early while it is null.
        /// </summary>
        ModelParameters model;
        protected ModelParameters GetCurrentModel() { return model; }
        void StoreModel(ModelParameters value) => model = value;
        protected bool IsUpdating() { return updating; }
        void SetUpdating(bool value) => updating = value;
        EventHandler changed;
        EventHandler<TextEventArgs> focusTextChanged;
        readonly string label;
        /// <summary>
        /// The label is only applied to the control in BuildControl, not here.
        /// </summary>
        protected DialogTabBase(string label) {
            this.label = label;
        }
        protected abstract GridControl CreateContent();
        protected abstract void RefreshControls();
        internal static string UnitSymbol() => Localization.mz();
        internal static string AltUnitSymbol() => Localization.mv();
        /// <summary>
        /// The label is assigned after CreateContent returns, so it replaces any label the content
        /// set for itself.
        /// </summary>
        protected void BuildControl() {
            Control = CreateContent();
            Control.Label = label;
        }
        /// <summary>
        /// Passing null stores null, and the refresh then returns early, leaving the controls with
        /// their previous values.
        /// </summary>
        public void SetModel(ModelParameters value) {
            StoreModel(value);
            RefreshFromModel();
        }
        /// <summary>
        /// On exit, including after an exception, the flag is reset to false rather than to its
        /// prior value. RunWithUpdatingFlag is the form that restores the prior value.
        /// </summary>
        public void RefreshFromModel() {
            if (GetCurrentModel() == null) return;
            SetUpdating(true);
            try {
                RefreshControls();
            }
            finally {
                SetUpdating(false);
            }
        }
        /// <summary>
        /// Restoring the saved value lets calls nest. An inner call made while the flag is already
        /// true puts it back to true, not false, so the outer block stays suppressed.
        /// </summary>
        protected void RunWithUpdatingFlag(Action action) {
            bool previous = IsUpdating();
            SetUpdating(true);
            try {
                action();
            }
            finally {
                SetUpdating(previous);
            }
        }
        /// <summary>
        /// Returns without effect during an update. Invoke is skipped when no handler is
        /// subscribed.
        /// </summary>
        protected void RaiseChanged() {
            if (IsUpdating()) return;
            changed?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// The lambdas capture text. Gaining focus publishes it, and losing focus publishes null so
        /// listeners can clear it. Nothing here unsubscribes these handlers.
        /// </summary>
        protected void HookFocusEvents(NumericInputControl control, string text) {
            control.GotFocus += (_, __) => RaiseFocusText(text);
            control.LostFocus += (_, __) => RaiseFocusText(null);
        }
        void RaiseFocusText(string text) {
            focusTextChanged?.Invoke(this, new TextEventArgs(text));
        }
        /// <summary>
        /// Builds a drop-down that may only switch to combo-box mode. The handler is attached after
        /// the items are added, so it is not subscribed while the list is filled.
        /// </summary>
        internal static SelectControl CreateModeSelect(IEnumerable<TFlex.Dialogs.SelectControlItem> items, EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs> handler) {
            var select = new SelectControl { Mode = SelectControlMode.DropDown, AllowRadioButtonMode = false, AllowToolBarMode = false, AllowWrapRadioButtonMode = false, AllowWrapToolBarMode = false, AllowComboBoxMode = true };
            foreach (var item in items) {
                select.Items.Add(item);
            }
            
            if (handler != null) {
                select.SelectedItemChanged += handler;
            }
            
            return select;
        }
        /// <summary>
        /// Builds a tumbler that may switch to radio buttons, wrapped or not, but not to a toolbar
        /// or combo box. Otherwise it is built like CreateModeSelect.
        /// </summary>
        protected static SelectControl CreateRadioSelect(IEnumerable<TFlex.Dialogs.SelectControlItem> items, EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs> handler) {
            var select = new SelectControl { Mode = SelectControlMode.Tumbler, AllowRadioButtonMode = true, AllowToolBarMode = false, AllowWrapRadioButtonMode = true, AllowWrapToolBarMode = false, AllowComboBoxMode = false };
            foreach (var item in items) {
                select.Items.Add(item);
            }
            
            if (handler != null) {
                select.SelectedItemChanged += handler;
            }
            
            return select;
        }
        /// <summary>
        /// Null text becomes empty. A null or empty unit returns the text with no unit part.
        /// </summary>
        /// <summary>
        /// The same with the unit read from its accessor (callers hand the accessor itself).
        /// </summary>
        internal static string ComposeLabel(string text, Func<string> unit) => ComposeLabel(text, unit());
        /// <summary>
        /// With text "Height" and a unit, the result is "Height", then GetString32, then the unit,
        /// then GetString33. A null text with an empty unit gives an empty string.
        /// </summary>
        internal static string ComposeLabel(string text, string unit) {
            if (string.IsNullOrEmpty(unit))
                return text ?? string.Empty;
            return (text ?? string.Empty) + StringTable.GetString32() + unit + StringTable.GetString33();
        }
        /// <summary>
        /// The number format comes from GetString34 but uses CurrentCulture, so the decimal
        /// separator follows the user's locale. GetString35 separates the number from the unit
        /// symbol.
        /// </summary>
        internal static string FormatValue(double value) {
            return value.ToString(StringTable.GetString34(), CultureInfo.CurrentCulture) + StringTable.GetString35() + UnitSymbol();
        }
        internal static string FormatAltValue(double value) {
            return value.ToString(StringTable.GetString34(), CultureInfo.CurrentCulture) + StringTable.GetString35() + AltUnitSymbol();
        }
        /// <summary>
        /// The item key is the value's ToString, and Tag holds the boxed value. SelectItemByTag can
        /// therefore match it with Equals, which is true only for the same type and value.
        /// </summary>
        protected static SelectControlItem CreateEnumItem<T>(T value, string text) where T : struct
            => new SelectControlItem(value.ToString(), text) { Tag = value };
        /// <summary>
        /// Linear search in which the first equal tag wins. If no tag matches, the first item is
        /// selected. An empty list leaves SelectedIndex untouched.
        /// </summary>
        protected static void SelectItemByTag(SelectControl select, object tag) {
            var index = 0;
            foreach (var item in select.Items) {
                if (Equals(item.Tag, tag)) {
                    select.SelectedIndex = index;
                    return;
                }
                index++;
            }
            if (select.Items.Count > 0) {
                select.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Returns the fallback when nothing is selected or when the tag is not a T.
        /// </summary>
        protected static T GetSelectedTagOrDefault<T>(SelectControl select, T fallback) where T : struct {
            if (select.SelectedItem?.Tag is T value) return value;
            return fallback;
        }
        internal static NumericInputControl CreateNumericInput(bool allowVariable, EventHandler<TFlex.Dialogs.ValueChangedEventArgs> handler) => CreateNumericInputControl(allowVariable, handler);

        /// <summary>
        /// Values cannot go below 0 and step by 1. AutoApplyByTimeout is off, and the handler is
        /// optional.
        /// </summary>
        protected static NumericInputControl CreateNumericInputControl(bool allowVariable, EventHandler<TFlex.Dialogs.ValueChangedEventArgs> handler) {
            var input = new NumericInputControl { AllowVariable = allowVariable, IncrementStep = 1, AutoApplyByTimeout = false };
            input.SetMin(0);
            if (handler != null) input.ValueChanged += handler;
            return input;
        }
        protected static ToggleControl CreateToggle(string text, bool isChecked, EventHandler<TFlex.Dialogs.CheckedChangedEventArgs> handler) {
            var toggle = new ToggleControl { Text = text, Type = ToggleControlType.CheckBox, CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked };
            if (handler != null) toggle.CheckedChanged += handler;
            return toggle;
        }
        /// <summary>
        /// Only Checked counts as true; an indeterminate state reads as false.
        /// </summary>
        protected static bool IsChecked(TFlex.Dialogs.CheckedChangedEventArgs args) => args.Arg == CheckState.Checked;
        internal static GridControl CreateGrid(int rows, int columns) {
            var grid = new GridControl();
            grid.SetDimensions(rows, columns);
            return grid;
        }
        protected static StaticTextControl CreateStaticText(string name, string text) => new StaticTextControl(name, text);

        /// <summary>
        /// All three row factories route to CreateLabeledRowCore. A null unit makes ComposeLabel
        /// return the bare label.
        /// </summary>
        internal static GridControl CreateLabeledRow(string key, string prefix, string label, BaseControl control) => CreateLabeledRowWithUnit(key, prefix, label, control, null);

        internal static GridControl CreateLabeledRowWithUnit(string key, string prefix, string label, BaseControl control, string unit) => CreateLabeledRowCore(key, prefix, label, control, unit);
        protected static GridControl CreateLabeledRowBase(string key, string prefix, string label, BaseControl control) => CreateLabeledRowCore(key, prefix, label, control, null);

        /// <summary>
        /// Column 0 holds the prefix text, column 1 the label with its unit, and column 2 the given
        /// control. Both text controls are named from key plus a fixed suffix, so the key is what
        /// tells one row's texts from another's.
        /// </summary>
        protected static GridControl CreateLabeledRowCore(string key, string prefix, string label, BaseControl control, string unit) {
            var row = CreateGrid(1, 3);
            row.SetControl(0, 0, CreateStaticText(key + StringTable.GetString36(), prefix));
            row.SetControl(0, 1, CreateStaticText(key + StringTable.GetString37(), ComposeLabel(label, unit)));
            row.SetControl(0, 2, control);
            ApplyColumnRatios(row);
            return row;
        }
        /// <summary>
        /// The grid must have at least three columns, because indices 0 to 2 are written.
        /// </summary>
        protected static void ApplyColumnRatios(GridControl grid) {
            grid.WidthRatios[0] = LeftColumnRatio;
            grid.WidthRatios[1] = CenterColumnRatio;
            grid.WidthRatios[2] = RightColumnRatio;
        }
        /// <summary>
        /// One row per grid passed, in order; with no arguments the result is a 0-by-1 grid.
        /// </summary>
        internal static GridControl CreateColumn(params GridControl[] rows)
        {
            var column = CreateGrid(rows.Length, 1);
            for (var index = 0; index < rows.Length; index++)
            {
                column.SetControl(index, 0, rows[index]);
            }

            return column;
        }
        /// <summary>
        /// Splits the row 48/4/48, leaving the middle column empty as a gap. A null right side
        /// leaves column 2 empty as well.
        /// </summary>
        protected static GridControl CreateSplitRow(GridControl left, GridControl right) {
            var row = CreateGrid(1, 3);
            row.SetControl(0, 0, left);
            if (right != null) {
                row.SetControl(0, 2, right);
            }
            row.WidthRatios[0] = 0.48;
            row.WidthRatios[1] = 0.04;
            row.WidthRatios[2] = 0.48;
            return row;
        }
        /// <summary>
        /// A vertical, left-aligned frame with a single child. AutoAddLabelColon asks the frame to
        /// add a colon to the header text.
        /// </summary>
        internal static FrameControl CreateFrame(string header, BaseControl content) {
            var frame = new FrameControl();
            frame.Orientation = GroupControlOrientation.Vertical;
            frame.HorizontalAlignment = HorizontalAlignment.Left;
            frame.HeaderText = header;
            frame.AutoAddLabelColon = true;
            frame.Children.Add(content);
            return frame;
        }
    }
    static class DimensionTabs {

        public const string MainHeightKey = "MainDimensions_Height";
        public const string MainDiameterKey = "MainDimensions_Diameter";
        public const string MainStepsParamsKey = "MainDimensions_StepsParams";
        public const string SpindelDimensionsKey = "Spindel_Dimensions";
        public const string SpindelPlatformUpMarginKey = "Spindel_PlatformUpMargin";
        public const string StepsDimensionsKey = "Steps_Dimensions";
        public const string RailingsHeightKey = "Railings_Height";
        public const string PlatformLengthKey = "Platform_Length";
        public const string SelectedDimensionKey = "$SelectedDimension";
        public const string ZeroKey = "0";
        /// <summary>
        /// Null or empty text becomes the GetString38 placeholder, which is the same placeholder
        /// the title factories use.
        /// </summary>
        public static string OrDefaultText(string text) {
            if (!string.IsNullOrEmpty(text))
                return text;
            return StringTable.GetString38();
        }
        public static ParameterItem2 CreateTextItem(string text) {
            return new ParameterItem2(StringTable.GetString39(), OrDefaultText(text));
        }
        /// <summary>
        /// ModelPropertiesPage titles depend on the stage and come from TabTitleFactory. Every
        /// other page is tested by type in order, and the first match wins. The label is the name,
        /// or the placeholder when the name is empty.
        /// </summary>
        public static TabTitleInfo CreateTabHeader(Tab tab, string name, Stage stage) {
            if (tab is ModelPropertiesPage) {
                return TabTitleFactory.CreateHeaderForMode(stage, name);
            }
            string title;
            if (tab is MappingOptionsPage) {
                title = StringTable.GetString40();
            } else if (tab is OptionsPage) {
                title = StringTable.GetString41();
            } else if (tab is AttributeMappingPage) {
                title = StringTable.GetString42();
            } else if (tab is SpiralStairsGeometryTab || tab is ParameterGroupsPage) {
                title = GetGroupTitle(name);
            } else {
                title = StringTable.GetString43();
            }
            return new TabTitleInfo(title, OrDefaultText(name));
        }
        /// <summary>
        /// Maps the GetString44 name to GetString49, and any of four other names to GetString50.
        /// Any other name falls back to GetString43, the same title used for unrecognised tabs.
        /// </summary>
        private static string GetGroupTitle(string name) {
            if (name == StringTable.GetString44())
                return StringTable.GetString49();
            if (name == StringTable.GetString45() || name == StringTable.GetString46() || name == StringTable.GetString47() || name == StringTable.GetString48()) {
                return StringTable.GetString50();
            }
            return StringTable.GetString43();
        }
    }
    /// <summary>
    /// An immutable title/label pair.
    /// </summary>
    sealed class TabTitleInfo {
        private readonly string title;
        private readonly string label;
        public TabTitleInfo(string title, string label) {
            this.title = title;
            this.label = label;
        }
        public string GetTitle() {
            return title;
        }
        public string GetLabel() {
            return label;
        }
    }
    static class TabTitleFactory {
        /// <summary>
        /// Initial, unknown stages and most Active names get the default pair. The name GetString45
        /// gets its own label in both Active and Complete. Any other Complete name is paired with
        /// GetString52, and an empty name there becomes the placeholder.
        /// </summary>
        public static TabTitleInfo CreateHeaderForMode(Stage stage, string name) {
            switch (stage) {
                case Stage.Initial:
                    return CreateDefault();
                case Stage.Active:
                    if (name == StringTable.GetString45()) {
                        return new TabTitleInfo(StringTable.GetString51(), StringTable.GetString45());
                    }
                    return CreateDefault();
                case Stage.Complete:
                    if (name == StringTable.GetString45()) {
                        return new TabTitleInfo(StringTable.GetString51(), StringTable.GetString45());
                    }
                    if (string.IsNullOrEmpty(name)) {
                        return new TabTitleInfo(StringTable.GetString52(), StringTable.GetString38());
                    }
                    return new TabTitleInfo(StringTable.GetString52(), name);
                default:
                    return CreateDefault();
            }
        }

        private static TabTitleInfo CreateDefault() {
            return new TabTitleInfo(StringTable.GetString51(), StringTable.GetString38());
        }
    }

    /// <summary>
    /// The frame is built in the constructor, but the parameter groups are built on the first
    /// LoadModel, because the bindings are created from model values.
    /// </summary>
    class ParameterPanelControl {
        public ParameterPanelControl(IDictionary<string, string> firstOptions, IDictionary<string, string> secondOptions, Visibility visibility = Visibility.Shown) {
            this.firstOptions = firstOptions;
            this.secondOptions = secondOptions;
            this.visibility = visibility;
            frame = BuildFrame();
        }
        public FrameControl GetFrame() => frame;
        public void AddChanged(EventHandler handler) => changed += handler;
        public void RemoveChanged(EventHandler handler) => changed -= handler;

        /// <summary>
        /// The Ensure methods build their groups only once. Loading another model reuses the
        /// existing controls, and Refresh then pushes the new values into them.
        /// </summary>
        public void LoadModel(ParameterModel value) {
            model = value;
            EnsureMainGroup();
            EnsureDimensionGroups();
            Refresh();
        }
        /// <summary>
        /// Header entries handed to the main group's builder.
        /// </summary>
        private static readonly string[] HeaderItems = {
      Localization.Hg(),
      ImageResources.b(),
      ImageResources.c(),
    };
        /// <summary>
        /// All writes run with updating set, so every handler in this class returns early instead
        /// of writing back or raising changed. The mode is selected first, then the three rows,
        /// then the dimension groups, and finally visibility and the enabled cascade. FindValue
        /// yields null when the model's value is not among the option values.
        /// </summary>
        public void Refresh() {
            if (model == null) return;
            EnsureMainGroup();
            EnsureDimensionGroups();
            updating = true;
            try {
                SelectItemByTag(modeSelect, ((ParameterValues)model).A());
                mainToggle.A(model.A().A() == BoolFlag.True);
                mainValue.A(model.A().b());
                secondToggle.A(model.A().a() == BoolFlag.True);
                secondSelect.A(FindValue(firstOptions, model.A().C()));
                thirdToggle.A(model.A().B() == BoolFlag.True);
                thirdSelect.A(FindValue(secondOptions, model.A().c()));
                UpdateStepsParameters();
                UpdatePlatformParameters();
                UpdateGroupVisibility();
                UpdateEnabledState();
            }
            finally {
                updating = false;
            }
        }
        bool IsShown() => visibility == Visibility.Shown;
        /// <summary>
        /// The outer grid has four rows when shown and two otherwise. The steps and platform grids
        /// are created in both cases but only placed when shown.
        /// </summary>
        private FrameControl BuildFrame() {
            mainGrid = DialogTabBase.CreateGrid(1, 1);
            stepsGrid = DialogTabBase.CreateGrid(1, 1);
            platformGrid = DialogTabBase.CreateGrid(1, 1);
            modeSelect = BuildModeSelect();
            var grid = DialogTabBase.CreateGrid(IsShown() ? 4 : 2, 1);
            grid.SetControl(0, 0, modeSelect);
            grid.SetControl(1, 0, mainGrid);
            if (IsShown()) {
                grid.SetControl(2, 0, stepsGrid);
                grid.SetControl(3, 0, platformGrid);
            }
            return DialogTabBase.CreateFrame(Localization.bx(), grid);
        }
        /// <summary>
        /// Returns if the group already exists or there is no model yet. Three rows are built:
        /// toggle, target and numeric value; toggle, target and a select over firstOptions; and
        /// toggle, target and a select over secondOptions. The ref arguments fill the binding
        /// fields.
        /// </summary>
        private void EnsureMainGroup() {
            if (mainBinder != null || model == null) return;
            mainBinder = new ParameterBinder(null, OnBinderChanged, null);
            var builder = new GroupBuilder(new DefaultBuilderBase(), ParameterBinder.A(), 3, HeaderItems);
            builder.A(new ParameterBinding[] {
                mainBinder.A(StringResources.TextTen, model.A().A() == BoolFlag.True, StringResources.TextNine, model.A().b(), StringTable.GetString53(), ref mainToggle, ref mainTarget, ref mainValue),
                mainBinder.A(Localization.Ox(), model.A().a() == BoolFlag.True, Localization.kA(), firstOptions, 0, StringTable.GetString54(), ref secondToggle, ref secondTarget, ref secondSelect),
                mainBinder.A(Localization.OX(), model.A().B() == BoolFlag.True, Localization.Oj(), secondOptions, 0, StringTable.GetString55(), ref thirdToggle, ref thirdTarget, ref thirdSelect),
            });
        
            // Handlers can only be attached here, because the ref fields stay null until the
            // builder call above has filled them.
            mainToggle.A(OnMainToggleChanged);
            secondToggle.A(OnSecondToggleChanged);
            secondSelect.A(OnSecondSelectChanged);
            thirdToggle.A(OnThirdToggleChanged);
            thirdSelect.A(OnThirdSelectChanged);
            mainValue.A(OnMainValueChanged);
            mainGrid.SetControl(0, 0, builder.A());
        }
        /// <summary>
        /// Runs only when shown and only once, with stepsBinder as the guard for both groups. The
        /// steps group has five numeric rows and the platform group three, and both share one set
        /// of column descriptors.
        /// </summary>
        void EnsureDimensionGroups() {
            if (!IsShown() || stepsBinder != null || model == null) return;
            stepsBinder = new ParameterBinder(null, OnBinderChanged, null);
            var descriptors = CreateDescriptors();
            var stepsBuilder = new GroupBuilder(new DefaultBuilderBase(), descriptors, 5, ParameterBinder.C());
            // Locals are needed because the bindings come back through ref; the value handlers are
            // hooked right after the group is built.
            NumericBinding stepsFirst = null, stepsSecond = null, stepsThird = null, stepsFourth = null, stepsFifth = null;
            stepsBuilder.A(new ParameterBinding[] {
                stepsBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.cb(), DialogTabBase.UnitSymbol()), ((ParameterValues)model).C(), StringTable.GetString56(), ref stepsFirst),
                stepsBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.eT(), DialogTabBase.AltUnitSymbol()), ((ParameterValues)model).c(), StringTable.GetString57(), ref stepsSecond),
                stepsBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.GB(), DialogTabBase.UnitSymbol()), ((ParameterValues)model).D(), StringTable.GetString58(), ref stepsThird),
                stepsBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.KG(), DialogTabBase.UnitSymbol()), ((ParameterValues)model).d(), StringTable.GetString59(), ref stepsFourth),
                stepsBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.KZ(), DialogTabBase.UnitSymbol()), ((ParameterValues)model).e(), StringTable.GetString60(), ref stepsFifth),
            });
        
            HookStepsValue(stepsFirst);
            HookStepsValue(stepsSecond);
            HookStepsValue(stepsThird);
            HookStepsValue(stepsFourth);
            HookStepsValue(stepsFifth);
            stepsGrid.SetControl(0, 0, stepsBuilder.A());
            platformBinder = new ParameterBinder(null, OnBinderChanged, null);
            var platformBuilder = new GroupBuilder(new DefaultBuilderBase(), descriptors, 3, ParameterBinder.C());
            NumericBinding platformFirst = null, platformSecond = null, platformThird = null;
            platformBuilder.A(new ParameterBinding[] {
                platformBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.cb(), DialogTabBase.UnitSymbol()), ((ParameterValues)model).B(), StringTable.GetString61(), ref platformFirst),
                platformBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.gA(), DialogTabBase.UnitSymbol()), ((ParameterValues)model).b(), StringTable.GetString62(), ref platformSecond),
                platformBinder.A(string.Empty, DialogTabBase.ComposeLabel(Localization.KZ(), DialogTabBase.UnitSymbol()), ((ParameterValues)model).E(), StringTable.GetString63(), ref platformThird),
            });
        
            HookPlatformValue(platformFirst);
            HookPlatformValue(platformSecond);
            HookPlatformValue(platformThird);
            platformGrid.SetControl(0, 0, platformBuilder.A());
        }
        /// <summary>
        /// For each NumericBinding key in stepsBinder.aX, passes it the result of stepsBinder.A for
        /// that binding. Does nothing when hidden or before the group exists.
        /// </summary>
        void UpdateStepsParameters() {
            if (!IsShown() || stepsBinder == null) return;
            foreach (var binding in stepsBinder.aX.Keys.OfType<NumericBinding>()) {
                var parameter = stepsBinder.A(binding);
                binding.A(parameter);
            }
        }

        void UpdatePlatformParameters() {
            if (!IsShown() || platformBinder == null) return;
            foreach (var binding in platformBinder.aX.Keys.OfType<NumericBinding>()) {
                var parameter = platformBinder.A(binding);
                binding.A(parameter);
            }
        }
        /// <summary>
        /// Items keep the order of ModeCatalog.BPO. The Tag is the ModeKind value itself, so
        /// Refresh can reselect it by equality.
        /// </summary>
        private SelectControl BuildModeSelect() {
            var items = new List<TFlex.Dialogs.SelectControlItem>();
            foreach (MappedItem<ModeKind> item in ModeCatalog.BPO) {
                items.Add(new TFlex.Dialogs.SelectControlItem(item.GetValue().ToString(), item.GetText()) { Tag = item.GetValue() });
            }
            return DialogTabBase.CreateModeSelect(items, OnModeChanged);
        }
        /// <summary>
        /// None hides the main group. Extended shows steps, Custom shows platform, and any other
        /// mode hides both. For example, Extended gives main visible, steps visible and platform
        /// hidden.
        /// </summary>
        void UpdateGroupVisibility() {
            var hidden = ((ParameterValues)model).A() == ModeKind.None;
            var stepsMode = ((ParameterValues)model).A() == ModeKind.Extended;
            var platformMode = ((ParameterValues)model).A() == ModeKind.Custom;
            mainGrid.IsVisible = !hidden;
            if (IsShown()) {
                stepsGrid.IsVisible = stepsMode;
                platformGrid.IsVisible = platformMode;
            }
        }
        /// <summary>
        /// A cascade. When the main flag is off, rows two and three are disabled and their toggles
        /// get A(false). When only the second flag is off, row three alone is disabled. Calling c()
        /// on a toggle is the same call SetEnabled makes for true. In mode None, or before the
        /// group exists, nothing changes.
        /// </summary>
        void UpdateEnabledState() {
            if (mainBinder == null || model == null || ((ParameterValues)model).A() == ModeKind.None) return;
            var mainEnabled = model.A().A() == BoolFlag.True;
            var secondEnabled = model.A().a() == BoolFlag.True;
            var thirdEnabled = model.A().B() == BoolFlag.True;
            mainToggle.c();
            SetEnabled(mainTarget, mainEnabled);
            SetEnabled(mainValue, mainEnabled);
            if (!mainEnabled) {
                SetEnabled(secondToggle, secondTarget, secondSelect, false);
                secondToggle.A(false);
                SetEnabled(thirdToggle, thirdTarget, thirdSelect, false);
                thirdToggle.A(false);
                return;
            }
            secondToggle.c();
            SetEnabled(secondTarget, secondEnabled);
            SetEnabled(secondSelect, secondEnabled);
            if (!secondEnabled) {
                SetEnabled(thirdToggle, thirdTarget, thirdSelect, false);
                thirdToggle.A(false);
                return;
            }
            thirdToggle.c();
            SetEnabled(thirdTarget, thirdEnabled);
            SetEnabled(thirdSelect, thirdEnabled);
        }
        /// <summary>
        /// c() is the enabling call and D() the disabling call on the wrapped control.
        /// </summary>
        private static void SetEnabled(Enableable target, bool enabled) {
            if (enabled) {
                target.c();
            }
            else {
                target.D();
            }
        }

        private static void SetEnabled(ToggleBinding toggle, TargetBinding target, Enableable value, bool enabled) {
            SetEnabled(toggle, enabled);
            SetEnabled(target, enabled);
            SetEnabled(value, enabled);
        }
        /// <summary>
        /// The steps and platform values share one handler, which only raises changed.
        /// </summary>
        void HookStepsValue(NumericBinding binding) => binding.A(OnDimensionValueChanged);
        void HookPlatformValue(NumericBinding binding) => binding.A(OnDimensionValueChanged);
        void OnMainValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs args) {
            if (updating || model == null) return;
            RaiseChanged();
        }
        void OnDimensionValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs args) {
            if (updating || model == null) return;
            RaiseChanged();
        }
        /// <summary>
        /// The model is written first, because the visibility and enabled updates read the mode
        /// back from it. With nothing selected, the unchecked cast stores -1 as a ModeKind.
        /// </summary>
        void OnModeChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs args) {
            if (updating || model == null) return;
            ((ParameterValues)model).A(GetSelectedTagOrDefault(modeSelect, unchecked((ModeKind)(-1))));
            UpdateGroupVisibility();
            UpdateEnabledState();
            RaiseChanged();
        }
        /// <summary>
        /// Writes the flag before recomputing the cascade, because UpdateEnabledState reads the
        /// flags from the model.
        /// </summary>
        void OnMainToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs args) {
            if (updating || model == null) {
                return;
            }
            model.A().A(ToFlag(args));
            UpdateEnabledState();
            RaiseChanged();
        }
        void OnSecondToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs args) {
            if (updating || model == null) {
                return;
            }
            model.A().a(ToFlag(args));
            UpdateEnabledState();
            RaiseChanged();
        }
        /// <summary>
        /// If nothing is selected or the tag is not a string, the value read by model.A().C() is
        /// written back unchanged.
        /// </summary>
        void OnSecondSelectChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs args) {
            if (updating || model == null) {
                return;
            }
            model.A().A(args.SelectedItem?.Tag as string ?? model.A().C());
            RaiseChanged();
        }
        void OnThirdToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs args) {
            if (updating || model == null) return;
            model.A().B(ToFlag(args));
            UpdateEnabledState();
            RaiseChanged();
        }
        /// <summary>
        /// Same fallback as the second select, using the value read by model.A().c().
        /// </summary>
        void OnThirdSelectChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs args) {
            if (updating || model == null) return;
            model.A().a(args.SelectedItem?.Tag as string ?? model.A().c());
            RaiseChanged();
        }
        /// <summary>
        /// Unlike the base class version, this does not check updating; every caller checks it
        /// first.
        /// </summary>
        void RaiseChanged() {
            changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Acts only on NumericBinding senders and calls their G(); other senders are ignored.
        /// </summary>
        private void OnBinderChanged(object sender, EventArgs args) {
            if (sender is NumericBinding binding) {
                binding.G();
            }
        }
        /// <summary>
        /// Three columns with the same ratios as DialogTabBase's left, center and right constants.
        /// </summary>
        private static ParameterDescriptors CreateDescriptors() {
            var descriptors = new ParameterDescriptors(3);
            descriptors.A(new ParameterItem(0.12));
            descriptors.A(new ParameterItem(0.58));
            descriptors.A(new ParameterItem(0.3));
            return descriptors;
        }
        /// <summary>
        /// Compares against values only, ignoring keys, so it acts as a membership test. A value
        /// present among the options is returned as is, and anything else yields null.
        /// </summary>
        private static string FindValue(IDictionary<string, string> options, string value) {
            foreach (var pair in options) {
                if (pair.Value == value)
                    return pair.Value;
            }
            return null;
        }
        /// <summary>
        /// Private copy of the base helper, since this class does not derive from DialogTabBase and
        /// cannot reach its protected members.
        /// </summary>
        private static T GetSelectedTagOrDefault<T>(SelectControl select, T fallback) where T : struct {
            if (select.SelectedItem?.Tag is T value) return value;
            return fallback;
        }
        private static void SelectItemByTag(SelectControl select, object tag) {
            var index = 0;
            foreach (var item in select.Items) {
                if (Equals(item.Tag, tag)) {
                    select.SelectedIndex = index;
                    return;
                }
                index++;
            }
            if (select.Items.Count > 0) {
                select.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Only Checked maps to True; unchecked and indeterminate both give False.
        /// </summary>
        private static BoolFlag ToFlag(TFlex.Dialogs.CheckedChangedEventArgs args) => args.Arg == CheckState.Checked ? BoolFlag.True : BoolFlag.False;
        /// <summary>
        /// Options for the second row's select; secondOptions feeds the third row.
        /// </summary>
        readonly IDictionary<string, string> firstOptions;
        readonly IDictionary<string, string> secondOptions;
        readonly Visibility visibility;
        ParameterModel model;
        /// <summary>
        /// Set only inside Refresh, so that its writes are not echoed back to the model.
        /// </summary>
        bool updating;
        ParameterBinder mainBinder;
        ParameterBinder stepsBinder;
        ParameterBinder platformBinder;
        SelectControl modeSelect;
        GridControl mainGrid;
        GridControl stepsGrid;
        GridControl platformGrid;
        /// <summary>
        /// Filled through ref in EnsureMainGroup and null until a model has been loaded.
        /// </summary>
        ToggleBinding mainToggle;
        TargetBinding mainTarget;
        NumericBinding mainValue;
        ToggleBinding secondToggle;
        TargetBinding secondTarget;
        SelectBinding<string> secondSelect;
        ToggleBinding thirdToggle;
        TargetBinding thirdTarget;
        SelectBinding<string> thirdSelect;
        readonly FrameControl frame;
        EventHandler changed;
    }
}

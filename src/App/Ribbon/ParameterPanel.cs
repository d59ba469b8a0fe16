/*
 * Builds a ribbon parameter panel as nested grid controls and keeps four Parameter values and a
 * checkbox state in step with the input controls and the BendFavoriteLoader given to the
 * constructor. The constructor lays out a title, a disabled description row, the insert-type
 * selector and a section with a value row (numeric input plus checkbox) and three labelled numeric
 * inputs, recording where the selector and inputs sit so whole rows can be enabled or disabled
 * later. When the user edits an input, its handler reads the value into the matching Parameter,
 * writes it to a loader property where one is wired, notifies that input's subscribers and raises
 * a property-changed notification. The isUpdating flag marks programmatic rebinding of the first
 * input, so its change handler and property-changed notifications stay silent meanwhile. Callers
 * subscribe through paired Add/Remove methods instead of C# events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using App.Controls;
using BendedMetalFavorites;
using G;
using H;
using m;
using N;
using Resources;
using TFlex.Dialogs;
using TFlex.Model;
using ContentItem = m.SelectorItem;

namespace App.Ribbon {

    /// <summary>
    /// Панель параметров гнутого профиля.
    /// </summary>
    public class ParameterPanel {
        /// <summary>
        /// Receives the user's edits: the toggle, first, second and third input handlers each write
        /// one property on it.
        /// </summary>
        private readonly BendFavoriteLoader loader;

        /// <summary>
        /// Идёт программное обновление элементов управления.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Kept after the selector is built so OnKindChanged can look up the tooltip of the chosen
        /// kind.
        /// </summary>
        private List<ContentItem> kindItems;

        private GridControl mainGrid;

        private KindSelector<InsertTypeKind> kindSelector;

        private StaticTextControl descriptionControl;

        private NumericInputControl valueInput;

        private ToggleControl checkToggle;

        private NumericInputControl firstInput;
        private NumericInputControl secondInput;
        private NumericInputControl thirdInput;

        private GridControl inputsGrid;

        /// <summary>
        /// Backing delegates for the Add/Remove subscription methods; each is invoked with a
        /// null-conditional call, so an empty list is simply skipped.
        /// </summary>
        private EventHandler<InsertTypeKind> kindChanged;
        private EventHandler<bool> checkedChanged;
        private EventHandler<Parameter> firstParameterChanged;
        private EventHandler<Parameter> valueParameterChanged;
        private EventHandler<Parameter> secondParameterChanged;
        private EventHandler<Parameter> thirdParameterChanged;
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Положение элементов управления в сетках.
        /// </summary>
        private Dictionary<BaseControl, (GridControl, int, int)> posControls = new Dictionary<BaseControl, (GridControl, int, int)>();

        /// <summary>
        /// Each Parameter starts at 0 and is non-null from construction, so the getters and
        /// handlers can use them before any input has changed.
        /// </summary>
        private Parameter firstParameter = new Parameter(0);
        private Parameter valueParameter = new Parameter(0);
        private Parameter secondParameter = new Parameter(0);
        private Parameter thirdParameter = new Parameter(0);

        /// <summary>
        /// Панель параметров гнутого профиля.
        /// </summary>
        /// <param name="model">Модель параметров.</param>
        public ParameterPanel(BendFavoriteLoader model) {
            loader = model;

            // основная сетка
            mainGrid = new GridControl();
            // Four rows in one column: title, description, kind selector, main section, filled in
            // that order below.
            mainGrid.SetDimensions(4, 1);

            var title = new StaticTextControl() {Text = Labels.O() + StringTable.Resource2()};
            mainGrid.SetControl(0, 0, title);

            descriptionControl = new StaticTextControl() {Text = StringTable.Resource3()};
            mainGrid.SetControl(1, 0, descriptionControl);

            // The description row is shown but disabled, so its text is read-only and is changed
            // only by OnKindChanged.
            ControlHelper.SetRowEnabled(mainGrid, 1, false);

            // Must run before the next line, which reads kindSelector.Control;
            // SetModeSelectorEnabled later looks up this same entry.
            CreateKindSelector();
            mainGrid.SetControl(2, 0, kindSelector.Control);
            posControls.Add(kindSelector.Control, (mainGrid, 2, 0));

            // Creates valueInput, checkToggle and the three numeric inputs; any handler that reads
            // checkToggle depends on this having run.
            GridControl section = CreateMainSection();
            mainGrid.SetControl(3, 0, section);
        }

        /// <summary>
        /// Основная сетка панели.
        /// </summary>
        public GridControl GetMainGrid() {
            return mainGrid;
        }

        /// <summary>
        /// Создаёт список выбора типа вставки.
        /// </summary>
        private void CreateKindSelector() {
            // Each item pairs an InsertTypeKind with two labels; OnKindChanged matches on the
            // item's Type and shows its ToolTip.
            kindItems = new List<ContentItem>() {
                new ContentItem(InsertTypeKind.Inner, Labels.m(), Labels.ao()),
                new ContentItem(InsertTypeKind.Middle, Labels.l(), Labels.R()),
                new ContentItem(InsertTypeKind.Outer, Labels.n(), Labels.az())
            };

            kindSelector = new KindSelector<InsertTypeKind>(false, default(double?), default(double?));
            kindSelector.SetItems(kindItems);
            // Subscribed after SetItems, so filling the list does not reach OnKindChanged through
            // this handler.
            kindSelector.ValueChanged += OnKindChanged;
        }

        public void Reset() {
        }

        private GridControl CreateMainSection() {
            var grid = new GridControl();
            grid.SetDimensions(2, 1);

            GridControl valueRow = CreateValueRow();
            grid.SetControl(0, 0, valueRow);
            posControls.Add(valueInput, (grid, 0, 0));

            GridControl inputs = CreateInputsGrid();
            grid.SetControl(1, 0, inputs);

            return grid;
        }

        /// <summary>
        /// Создаём поля ввода параметров.
        /// </summary>
        private GridControl CreateInputsGrid() {
            inputsGrid = new GridControl();
            inputsGrid.SetDimensions(3, 2);
            // Label column takes 20% of the width and the input column 80%, matching the label
            // share of the value row.
            inputsGrid.WidthRatios[0] = 0.2;
            inputsGrid.WidthRatios[1] = 0.8;

            var firstLabel = new StaticTextControl() {Text = Labels.Bh() + StringTable.Resource2()};
            var secondLabel = new StaticTextControl() {Text = Labels.aY() + StringTable.Resource2()};
            var thirdLabel = new StaticTextControl() {Text = Labels.BO() + StringTable.Resource2()};

            firstInput = new NumericInputControl();
            secondInput = new NumericInputControl();
            thirdInput = new NumericInputControl();

            firstInput.ValueChanged += OnFirstInputChanged;
            secondInput.ValueChanged += OnSecondInputChanged;
            thirdInput.ValueChanged += OnThirdInputChanged;

            inputsGrid.SetControl(0, 0, firstLabel);
            inputsGrid.SetControl(0, 1, firstInput);
            // Stores grid, row and column for the input; the Set*InputEnabled methods use only
            // grid and row, so the label in the same row is disabled with it.
            posControls.Add(firstInput, (inputsGrid, 0, 1));

            inputsGrid.SetControl(1, 0, secondLabel);
            inputsGrid.SetControl(1, 1, secondInput);
            posControls.Add(secondInput, (inputsGrid, 1, 1));

            inputsGrid.SetControl(2, 0, thirdLabel);
            inputsGrid.SetControl(2, 1, thirdInput);
            posControls.Add(thirdInput, (inputsGrid, 2, 1));

            return inputsGrid;
        }

        public bool GetCheckToggleValue() {
            // IsChecked is nullable; an indeterminate (null) state counts as false.
            return checkToggle.IsChecked.GetValueOrDefault();
        }

        public Parameter GetFirstParameter() {
            return firstParameter;
        }

        public Parameter GetValueParameter() {
            return valueParameter;
        }

        public Parameter GetSecondParameter() {
            return secondParameter;
        }

        public Parameter GetThirdParameter() {
            return thirdParameter;
        }

        private void OnThirdInputChanged(object sender, ValueChangedEventArgs e) {
            NumericInputControl inputControl = sender as NumericInputControl;
            if (inputControl != null) {
                GetThirdParameter().ReadFromControl(inputControl);
                // The third input feeds ProfileRotation on the loader before subscribers are told,
                // so a subscriber reading the loader sees the new value.
                loader.ProfileRotation = GetThirdParameter();
                thirdParameterChanged?.Invoke(this, GetThirdParameter());
                // Suppressed by RaisePropertyChanged while isUpdating is true.
                RaisePropertyChanged(StringTable.Resource3());
            }
        }

        /// <summary>
        /// Same sequence as the third input, but the value goes to the loader's OpenAngle.
        /// </summary>
        private void OnSecondInputChanged(object sender, ValueChangedEventArgs e) {
            NumericInputControl inputControl = sender as NumericInputControl;
            if (inputControl != null) {
                GetSecondParameter().ReadFromControl(inputControl);
                loader.OpenAngle = GetSecondParameter();
                secondParameterChanged?.Invoke(this, GetSecondParameter());
                RaisePropertyChanged(StringTable.Resource3());
            }
        }

        /// <summary>
        /// Raises property-changed before RefreshInputs sets isUpdating, so this notification is
        /// always delivered.
        /// </summary>
        private void OnCheckToggleChanged(object sender, CheckedChangedEventArgs e) {
            loader.UseMinRadius = GetCheckToggleValue();
            checkedChanged?.Invoke(this, GetCheckToggleValue());
            RaisePropertyChanged(StringTable.Resource3());
            // Re-binds and enables or disables the first input for the new checkbox state.
            RefreshInputs();
        }

        /// <summary>
        /// Reads valueInput into the first parameter (not the value parameter) and does not write
        /// to the loader.
        /// </summary>
        private void OnValueInputChanged(object sender, ValueChangedEventArgs e) {
            NumericInputControl inputControl = sender as NumericInputControl;
            if (inputControl != null) {
                GetFirstParameter().ReadFromControl(inputControl);
                firstParameterChanged?.Invoke(this, GetFirstParameter());
                // Guards the rebinding below so that, if binding raises ValueChanged on
                // firstInput, OnFirstInputChanged ignores it.
                isUpdating = true;
                // Checked: first input shows the parameter just read from valueInput; unchecked:
                // it keeps showing the value parameter.
                if (GetCheckToggleValue()) {
                    ApplyFirstParameter(GetFirstParameter());
                } else {
                    ApplyFirstParameter(GetValueParameter());
                }
                isUpdating = false;
            }
        }

        /// <summary>
        /// Обновляет первое поле ввода по состоянию переключателя.
        /// </summary>
        public void RefreshInputs() {
            // Example: checkbox checked gives a disabled first input bound to the first parameter;
            // unchecked gives an enabled input bound to the value parameter the user edits.
            isUpdating = true;
            if (GetCheckToggleValue()) {
                firstInput.IsEnabled = false;
                ApplyFirstParameter(GetFirstParameter());
            } else {
                firstInput.IsEnabled = true;
                ApplyFirstParameter(GetValueParameter());
            }
            isUpdating = false;
        }

        private void OnFirstInputChanged(object sender, ValueChangedEventArgs e) {
            // Skips changes made while the panel rebinds this input itself, so only user edits
            // update the value parameter and RadiusLimit.
            if (!isUpdating) {
                NumericInputControl inputControl = sender as NumericInputControl;
                if (inputControl != null) {
                    // The first input writes into the value parameter; RefreshInputs binds it back
                    // here when the checkbox is unchecked.
                    GetValueParameter().ReadFromControl(inputControl);
                    loader.RadiusLimit = GetValueParameter();
                    valueParameterChanged?.Invoke(this, GetValueParameter());
                    RaisePropertyChanged(StringTable.Resource3());
                }
            }
        }

        private GridControl CreateValueRow() {
            var row = new GridControl();
            row.SetDimensions(1, 3);
            row.WidthRatios[0] = 0.2;
            row.WidthRatios[1] = 0.2;
            row.WidthRatios[2] = 0.6;

            var label = new StaticTextControl() {Text = Labels.aV()};

            valueInput = new NumericInputControl();
            // Starts disabled; SetValueInput is the path that puts a value into it.
            valueInput.IsEnabled = false;
            valueInput.ValueChanged += OnValueInputChanged;

            // Starts checked, which matches valueInput starting disabled.
            checkToggle = new ToggleControl() {
                Text = Labels.bG(),
                CheckState = CheckState.Checked,
                Type = ToggleControlType.CheckBox
            };
            // Attached after the initializer has set CheckState, so the initial checked state does
            // not run OnCheckToggleChanged.
            checkToggle.CheckedChanged += OnCheckToggleChanged;

            row.SetControl(0, 0, label);
            row.SetControl(0, 1, valueInput);
            row.SetControl(0, 2, checkToggle);
            return row;
        }

        public void SetSecondInputEnabled(bool isEnabled) {
            // The indexer throws KeyNotFoundException for an unregistered control; the second
            // input was registered in CreateInputsGrid.
            var position = posControls[secondInput];
            GridControl grid = position.Item1;
            int row = position.Item2;
            // Toggles the whole row, label included, not only the input.
            ControlHelper.SetRowEnabled(grid, row, isEnabled);
        }

        public void SetFirstInputEnabled(bool isEnabled) {
            var position = posControls[firstInput];
            GridControl grid = position.Item1;
            int row = position.Item2;
            ControlHelper.SetRowEnabled(grid, row, isEnabled);
        }

        public void SetThirdInputEnabled(bool isEnabled) {
            var position = posControls[thirdInput];
            GridControl grid = position.Item1;
            int row = position.Item2;
            ControlHelper.SetRowEnabled(grid, row, isEnabled);
        }

        /// <summary>
        /// The selector's control is looked up by the instance returned from kindSelector.Control.
        /// Registration used the same call, so both lookups need to get the same object back.
        /// </summary>
        public void SetModeSelectorEnabled(bool isEnabled) {
            var position = posControls[kindSelector.Control];
            GridControl grid = position.Item1;
            int row = position.Item2;
            ControlHelper.SetRowEnabled(grid, row, isEnabled);
        }

        /// <summary>
        /// Unlike the input setters, this changes only the checkbox, not its row.
        /// </summary>
        public void SetCheckToggleEnabled(bool isEnabled) {
            checkToggle.IsEnabled = isEnabled;
        }

        /// <summary>
        /// This overload, chosen by delegate type, subscribes to kind changes; the bool and
        /// Parameter overloads below subscribe to other events.
        /// </summary>
        public void AddCheckedChangedHandler(EventHandler<InsertTypeKind> handler) {
            kindChanged += handler;
        }

        public void RemoveCheckedChangedHandler(EventHandler<InsertTypeKind> handler) {
            kindChanged -= handler;
        }

        public void SetMode(InsertTypeKind kind) {
            kindSelector.Select(kind);
        }

        public void SetCheckToggleValue(bool isChecked) {
            checkToggle.IsChecked = isChecked;
        }

        public void SetValueInput(double value) {
            // Non-positive values are raised to 0.1: -5 or 0 become 0.1, while 2.5 is passed on
            // unchanged.
            if (value <= 0.0) {
                value = 0.1;
            }
            valueInput.SetValue(value);
        }

        /// <summary>
        /// Binding is what RefreshInputs and OnValueInputChanged use to show a parameter in the
        /// first input.
        /// </summary>
        public void ApplyFirstParameter(Parameter parameter) {
            firstInput.BindParameter(parameter);
        }

        public void ApplySecondParameter(Parameter parameter) {
            secondInput.BindParameter(parameter);
        }

        public void ApplyThirdParameter(Parameter parameter) {
            thirdInput.BindParameter(parameter);
        }

        /// <summary>
        /// Subscribes to checkbox changes; handlers get the new checked state after UseMinRadius is
        /// already set on the loader.
        /// </summary>
        public void AddCheckedChangedHandler(EventHandler<bool> handler) {
            checkedChanged += handler;
        }

        public void RemoveCheckedChangedHandler(EventHandler<bool> handler) {
            checkedChanged -= handler;
        }

        /// <summary>
        /// Subscribes to the first parameter, which is raised when valueInput changes.
        /// </summary>
        public void AddCheckedChangedHandler(EventHandler<Parameter> handler) {
            firstParameterChanged += handler;
        }

        public void RemoveCheckedChangedHandler(EventHandler<Parameter> handler) {
            firstParameterChanged -= handler;
        }

        public void AddValueParameterChangedHandler(EventHandler<Parameter> handler) {
            valueParameterChanged += handler;
        }

        public void RemoveValueParameterChangedHandler(EventHandler<Parameter> handler) {
            valueParameterChanged -= handler;
        }

        public void AddSecondParameterChangedHandler(EventHandler<Parameter> handler) {
            secondParameterChanged += handler;
        }

        public void RemoveSecondParameterChangedHandler(EventHandler<Parameter> handler) {
            secondParameterChanged -= handler;
        }

        public void AddThirdParameterChangedHandler(EventHandler<Parameter> handler) {
            thirdParameterChanged += handler;
        }

        public void RemoveThirdParameterChangedHandler(EventHandler<Parameter> handler) {
            thirdParameterChanged -= handler;
        }

        public void AddPropertyChangedHandler(PropertyChangedEventHandler handler) {
            propertyChanged += handler;
        }

        public void RemovePropertyChangedHandler(PropertyChangedEventHandler handler) {
            propertyChanged -= handler;
        }

        private void RaisePropertyChanged(string propertyName = "") {
            // Every property-changed notification is dropped while the panel is rebinding controls
            // itself.
            if (isUpdating) {
                return;
            }
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Выбран тип вставки: выводим описание и оповещаем подписчиков.
        /// </summary>
        private void OnKindChanged(object sender, object targetMode) {
            // Matches items by casting each Type and targetMode to InsertTypeKind; a kind with no
            // item yields an empty description rather than null.
            string tooltip = kindItems.FirstOrDefault(item => (InsertTypeKind)item.Type == (InsertTypeKind)targetMode)?.ToolTip
                             ?? string.Empty;
            descriptionControl.Text = tooltip;
            // Passes the original sender through, not this panel, and the cast throws
            // InvalidCastException if targetMode is not an InsertTypeKind.
            kindChanged?.Invoke(sender, (InsertTypeKind)targetMode);
        }
    }
}

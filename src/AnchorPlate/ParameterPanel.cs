/*
 * Builds a dialog panel where the user picks an input mode in a combo box, edits two length values
 * in a three-column table, and sets two checkbox toggles, then exposes these choices as
 * properties. The constructor creates the combo box, the two rows with their numeric fields, the
 * table, the toggles and finally the outer grid, and each step uses objects made by an earlier
 * one. Each numeric field is registered in a dictionary that pairs it with the model parameter it
 * edits. A value change rebinds that parameter to the field, and gaining focus raises
 * PropertyChanged. The mode and toggle handlers enable or disable rows, then raise PropertyChanged
 * with a name chosen by the design flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using A;
using a;
using E;
using L;
using m;
using Strings;

namespace AnchorPlate
{
    public class ParameterPanel : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Start values for the two inputs, both zero. Each is the Parameter of its field's
        /// dictionary entry until a property setter replaces it.
        /// </summary>
        private readonly TFlex.Model.Parameter _defaultAboveDistanceParameter;
        private readonly TFlex.Model.Parameter _defaultBelowDistanceParameter;
        private NumericField _firstInput;
        private NumericField _secondInput;
        private ControlRow _firstRow;
        private ControlRow _secondRow;
        private ChoiceGroup _choiceGroup;
        private bool _isDesign;
        private TFlex.Dialogs.GridControl _mainGrid;
        /// <summary>
        /// Maps each registered field to its name, description, model parameter and row. Entries
        /// are added only through RegisterInput, and every handler looks its field up here, so a
        /// field that was never registered causes KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<NumericField, ParameterEntry> _entries = new Dictionary<NumericField, ParameterEntry>();
        #endregion Fields

        public event PropertyChangedEventHandler PropertyChanged;

        public CustomComboBox ModeComboBox { get; private set; }

        public NumericField FirstInput => _firstInput;

        public NumericField SecondInput => _secondInput;

        public TFlex.Dialogs.ToggleControl PrimaryToggle { get; private set; }

        public TFlex.Dialogs.ToggleControl SecondaryToggle { get; private set; }

        public TFlex.Dialogs.GridControl MainGrid => _mainGrid;

        #region Constructor
        /// <summary>
        /// The order matters: the rows must exist before the choice group adds them, and the combo
        /// box, choice group and toggles must exist before CreateMainGrid places them.
        /// </summary>
        public ParameterPanel()
        {
            _defaultAboveDistanceParameter = new TFlex.Model.Parameter(0d);
            _defaultBelowDistanceParameter = new TFlex.Model.Parameter(0d);
            CreateModeComboBox();
            CreateRows();
            CreateChoiceGroup();
            CreateToggles();
            CreateMainGrid();
        }

        private void CreateModeComboBox()
        {
            ModeComboBox = new CustomComboBox();
            var items = new[] {
                new CustomComboBoxItemContract(ModeTexts.GetModeText(InputMode.Standard), InputMode.Standard),
                new CustomComboBoxItemContract(ModeTexts.GetModeText(InputMode.Alternate), InputMode.Alternate),
            };
            ModeComboBox.ComboBox().ComboBoxItemCreate(Strings2.ModeTitle(), items, null, System.Windows.GridLength.Auto);
            // From here on, OnModeChanged runs on each selection change and updates whether the
            // first row is enabled.
            ModeComboBox.ComboBox().SelectionChangedEvent(OnModeChanged);
        }

        private void CreateRows()
        {
            // Both rows start in millimetres.
            var initialUnitProvider = TFlex.Application.Units.CommonUnits.Milimeter;
            _firstRow = CreateRow(ConnectorResources.MenuDescription,
                                  Strings2.FirstValueLabel(),
                                  initialUnitProvider,
                                  _defaultAboveDistanceParameter,
                                  ConnectorResources.MenuDescription,
                                  StringPool.LazyText176(),
                                  out _firstInput);
            _secondRow = CreateRow(StringPool.LazyText7(),
                                   Strings2.SecondValueLabel(),
                                   initialUnitProvider,
                                   _defaultBelowDistanceParameter,
                                   StringPool.LazyText177(),
                                   StringPool.LazyText177(),
                                   out _secondInput);
        }

        private void CreateChoiceGroup()
        {
            var tableModel = new TableModel();
            var columns = CreateColumns();
            _choiceGroup = new ChoiceGroup(tableModel, columns, 2, Labels.ChoiceGroupKey);
            _choiceGroup.AddRows(new GridRow[] { _firstRow, _secondRow });
            // The second row starts disabled. Only OnSecondaryCheckedChanged or
            // SetSecondInputActive enable it, and both require the secondary toggle to be
            // unchecked.
            _secondRow.Disable();
        }

        private void CreateToggles()
        {
            // Both toggles start checked, so PrimaryChecked and SecondaryChecked read false at
            // first.
            PrimaryToggle = new TFlex.Dialogs.ToggleControl
            {
                Text = Strings2.PrimaryToggleText(),
                Type = TFlex.Dialogs.ToggleControlType.Checkbox,
                CheckState = TFlex.Dialogs.CheckState.Checked,
            };
            PrimaryToggle.CheckedChanged += OnPrimaryCheckedChanged;
            SecondaryToggle = new TFlex.Dialogs.ToggleControl
            {
                Text = Strings2.SecondaryToggleText(),
                Type = TFlex.Dialogs.ToggleControlType.Checkbox,
                CheckState = TFlex.Dialogs.CheckState.Checked
            };
            SecondaryToggle.HintText = Strings2.SecondaryToggleHint();
            SecondaryToggle.CheckedChanged += OnSecondaryCheckedChanged;
        }
        #endregion Constructor

        private void CreateMainGrid()
        {
            // Two cells stacked at (0,0) and (1,0), with the mode frame above and the toggle frame
            // below.
            _mainGrid = new TFlex.Dialogs.GridControl(StringPool.LazyText178(), 2, 1);
            var modeFrame = FrameBuilder.FrameControl(Strings2.ModeTitle(),
                                                new TFlex.Dialogs.BaseControl[] { CreateModeArea() });
            _mainGrid.SetControl(0, 0, modeFrame);

            var buttonAndCheckGrid = new TFlex.Dialogs.GridControl(StringPool.LazyText179(), 2, 1);
            buttonAndCheckGrid.SetControl(0, 0, PrimaryToggle);
            buttonAndCheckGrid.SetControl(1, 0, SecondaryToggle);

            var toggleFrame = FrameBuilder.FrameControl(StringPool.LazyText7(), new TFlex.Dialogs.BaseControl[] { buttonAndCheckGrid });
            _mainGrid.SetControl(1, 0, toggleFrame);

            _mainGrid.MinWidth = 300;
        }

        private TFlex.Dialogs.BaseControl CreateModeArea()
        {
            var modeGrid = new TFlex.Dialogs.GridControl(StringPool.LazyText180(), 2, 1);
            // The WPF combo box is wrapped in a WPFWindow and a NativeControl so it can sit in the
            // dialog grid. A fresh GUID string gives each built panel its own control name.
            modeGrid.SetControl(0, 0, new TFlex.Dialogs.NativeControl(Guid.NewGuid().ToString(),
                                                     new TFlex.Dialogs.WPFWindow(ModeComboBox)));
            modeGrid.SetColumnSpan(0, 0, 1);
            modeGrid.SetControl(1, 0, _choiceGroup.Control());
            modeGrid.SetColumnSpan(1, 0, 1);
            return modeGrid;
        }

        private static LengthList CreateColumns()
        {
            // Width fractions for the title, label and input cells of each row. Since 0.2 + 0.35 +
            // 0.45 = 1.0, the three columns fill the full width.
            var columns = new LengthList(3);
            columns.Add(new Ratio(0.2));
            columns.Add(new Ratio(0.35));
            columns.Add(new Ratio(0.45));
            return columns;
        }

        private ControlRow CreateRow(string title,
                                     string label,
                                     TFlex.Model.Units.Unit unit,
                                     TFlex.Model.Parameter defaultValue,
                                     string name,
                                     string description,
                                     out NumericField input)
        {
            var titleItem = new LabelItem(title);
            var labelItem = new LabelItem(label);

            // The field is created with the default parameter, and RegisterInput stores that same
            // object in the entry, so the field and the entry start on one parameter.
            var distanceInputBox = new NumericField(defaultValue, unit, name);
            var row = new ControlRow(new CellItem[] { titleItem, labelItem, distanceInputBox });
            RegisterInput(distanceInputBox, name, description, defaultValue, row);

            input = distanceInputBox;
            return row;
        }

        private void OnInputValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
        {
            // The direct cast throws if the sender is not a NumericField. Otherwise the entry's
            // current parameter is bound to the field's input control, and after a property setter
            // that is the replaced parameter.
            var entry = _entries[(NumericField)sender];
            var inputControl = ((NumericField)sender).InputControl();
            ParameterBinder.Bind(entry.Parameter, inputControl);
        }

        private void OnInputTextChanged(object sender, EventArgs e)
        {
            // Only looks up the entry, so an unregistered field causes KeyNotFoundException here.
            _ = _entries[(NumericField)sender];
        }

        private void OnInputLostFocus(object sender, EventArgs e)
        {
            // Uses as, so a sender of another type is ignored instead of throwing.
            var input = sender as NumericField;
            if (input != null)
                input.Validate();
        }

        public TFlex.Model.Parameter GetParameter(NumericField input)
        {
            return _entries[input].Parameter;
        }

        private void RegisterInput(NumericField input, string name, string description, TFlex.Model.Parameter parameter, GridRow row)
        {
            input.IsCurrentAttributeVisible(false);

            // Dictionary.Add throws ArgumentException if the same field is registered twice, so
            // each field may pass through here only once.
            _entries.Add(input, new ParameterEntry
            {
                Name = name,
                Description = description,
                Parameter = parameter,
                Binding = row
            });
            input.ValueChanged(OnInputValueChanged);
            input.TextChanged(OnInputTextChanged);
            input.LostFocus(OnInputLostFocus);
            input.GotFocus(OnInputGotFocus);
        }

        private void OnInputGotFocus(object sender, EventArgs e)
        {
            var input = sender as NumericField;
            if (input == null) return;
            var entry = _entries[input];
            // The property name raised depends on _isDesign: the entry's description in design
            // mode, otherwise one fixed pool string.
            OnPropertyChanged(_isDesign ? entry.Description : StringPool.LazyText77());
        }

        private void OnModeChanged(object sender, EventArgs eventArgs)
        {
            // The first row is editable only in Alternate mode, and Standard disables it. Until
            // the first selection change, the row stays enabled as CreateRows left it.
            if ((InputMode)ModeComboBox.ComboBox().ComboBoxItem().Value == InputMode.Alternate)
                _firstRow.Enable();
            else
                _firstRow.Disable();
            OnPropertyChanged(_isDesign ? StringPool.LazyText138() : StringPool.LazyText77());
        }

        private void OnSecondaryCheckedChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            // The second row is enabled while the secondary toggle is unchecked and disabled while
            // it is checked.
            if (SecondaryToggle.CheckState != TFlex.Dialogs.CheckState.Checked)
                _secondRow.Enable();
            else
                _secondRow.Disable();

            OnPropertyChanged(_isDesign ? StringPool.LazyText116() : StringPool.LazyText77());
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Property Definition

        /// <summary>
        /// The getter casts the selected item's value to InputMode. The setter selects the item
        /// with that value and does nothing if no item matches.
        /// </summary>
        internal InputMode Mode
        {
            get => (InputMode)ModeComboBox.ComboBox().ComboBoxItem().Value;
            set => SetComboBoxSelectByValue(ModeComboBox, value);
        }

        internal TFlex.Model.Parameter FirstParameter
        {
            get => GetParameter(_firstInput);
            // Writes the new parameter to the input and to the stored entry, and the stored entry
            // is what the getter returns.
            set { _entries[_firstInput].Parameter = value; _firstInput.SetParameter(value); }
        }

        /// <summary>
        /// Works like FirstParameter for the second field: both the entry and the field receive the
        /// new parameter.
        /// </summary>
        internal TFlex.Model.Parameter SecondParameter
        {
            get => GetParameter(_secondInput);
            set { _entries[_secondInput].Parameter = value; _secondInput.SetParameter(value); }
        }

        internal bool PrimaryChecked
        {
            // Reads true when the toggle is unchecked, and setting true unchecks it. At
            // construction the toggle is checked, so this reads false.
            get => !(PrimaryToggle.CheckState == TFlex.Dialogs.CheckState.Checked);
            set => PrimaryToggle.CheckState = value ? TFlex.Dialogs.CheckState.Unchecked : TFlex.Dialogs.CheckState.Checked;
        }

        internal bool SecondaryChecked
        {
            get => !(SecondaryToggle.CheckState == TFlex.Dialogs.CheckState.Checked);
            set => SecondaryToggle.CheckState = value ? TFlex.Dialogs.CheckState.Unchecked : TFlex.Dialogs.CheckState.Checked;
        }

        public void SetSecondInputActive(bool toggle)
        {
            // Enables the second row only when toggle is true and the secondary toggle is
            // unchecked. Every other combination disables it; for example, true with the toggle
            // checked leaves the row disabled.
            if (toggle && SecondaryToggle.CheckState != TFlex.Dialogs.CheckState.Checked)
            {
                _secondRow.Enable();
                return;
            }
            _secondRow.Disable();
        }

        private static void SetComboBoxSelectByValue(CustomComboBox comboBox, Enum enumAsValue)
        {
            var items = comboBox.ComboBox().Items.ToArray();
            // Equals on two boxed enums matches only when type and value are the same. The items
            // are built as Standard then Alternate, so setting Alternate finds index 1.
            var itemIndex = ComboIndexFinder.FindIndex(items, item => Equals(item.Value, enumAsValue));

            if (itemIndex < 0)
                return; // if item not be included in list

            // Sets both the index and the current item, because the Mode getter reads ComboBoxItem
            // and must return the new value.
            comboBox.ComboBox().SelectedIndex = itemIndex;
            comboBox.ComboBox().ComboBoxItem(items[itemIndex]);
        }

        public TFlex.Dialogs.GridControl GetMainGrid()
        {
            return _mainGrid;
        }

        private void OnPrimaryCheckedChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            // Only raises PropertyChanged. Unlike the secondary toggle, the primary toggle enables
            // or disables no row.
            OnPropertyChanged(_isDesign ? StringPool.LazyText139() : StringPool.LazyText77());
        }

        #endregion

        internal static class ModeTexts
        {
            internal static string GetModeText(InputMode mode)
            {
                // Any value other than Standard, including a cast number outside the enum, gets
                // the alternate text.
                switch (mode)
                {
                    case InputMode.Standard:
                        return Strings2.StandardModeText();
                    default:
                        return Strings2.AlternateModeText();
                }
            }
        }

        /// <summary>
        /// Binding holds the row the field sits in.
        /// </summary>
        private class ParameterEntry
        {
            public string Name { get; set; }

            public string Description { get; set; }

            public TFlex.Model.Parameter Parameter { get; set; }

            public GridRow Binding { get; set; }
        }

        internal enum InputMode
        {
            Standard = 0,
            Alternate = 1,
        }
    }
}

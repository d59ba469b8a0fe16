/*
 * Builds a parameter panel of eight millimetre NumericFields, each tied to its own Parameter. Six
 * rows sit in a main ChoiceGroup and two in an extra group framed separately; all are laid out in
 * a GridControl under a mode combo box, with a checkbox toggle at the bottom. Choosing a mode
 * hides every row and then shows the subset that mode needs. Edits are copied into the matching
 * Parameter. Two other field events reach AddCallback subscribers through RaiseStateChanged, and
 * the panel also raises PropertyChanged. The constructor's build order is required, because later
 * steps read the fields that earlier steps set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using WELBETOR.RalreRio.Presentation.Controls;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using TFlex;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;
using A;
using a;
using E;
using g;
using H;
using I;
using m;
using Strings;

namespace AnchorPlate
{
    public partial class ParameterPanel2 : INotifyPropertyChanged
    {
        /// <summary>
        /// One entry per field, added in CreateRow. Each field is created new, so keys never
        /// collide.
        /// </summary>
        private readonly Dictionary<NumericField, ControlBinding> bindings = new Dictionary<NumericField, ControlBinding>();

        private CustomComboBox unitComboBox;

        private FrameControl frame;

        private ControlsWindowForm controlsForm;

        private ToggleControl toggle;

        /// <summary>
        /// Each of the eight parameters starts at 0.0. Each is the value source for the field built
        /// from it in CreateRows.
        /// </summary>
        private readonly Parameter parameterOne;

        private readonly Parameter parameterTwo;

        private readonly Parameter parameterThree;

        private readonly Parameter parameterFour;

        private readonly Parameter parameterFive;

        private readonly Parameter parameterSix;

        private readonly Parameter parameterSeven;

        private readonly Parameter parameterEight;

        /// <summary>
        /// Assigned through CreateRow's out parameter; these hold the same field objects that key
        /// the bindings dictionary.
        /// </summary>
        private NumericField bindingOne;

        private NumericField bindingTwo;

        private NumericField bindingThree;

        private NumericField bindingFour;

        private NumericField bindingFive;

        private NumericField bindingSix;

        private NumericField bindingSeven;

        private NumericField bindingEight;

        /// <summary>
        /// Mirrors the last value given to SetUpdatesAllowed. ApplyMode passes it to ControlHelper.SetRowVisible, so
        /// a mode switch keeps the current allowance instead of resetting it.
        /// </summary>
        private bool updatesAllowed;

        /// <summary>
        /// When false, every PropertyChanged raised here carries the LazyText77 name; when true, a
        /// name specific to the source of the change.
        /// </summary>
        private bool showCheckedText;

        /// <summary>
        /// Holds six rows and sits in grid row 1; extraGroup holds rowSeven and rowEight and is
        /// wrapped in frame at grid row 3.
        /// </summary>
        private ChoiceGroup mainGroup;

        private ChoiceGroup extraGroup;

        private ControlRow rowFive;

        private ControlRow rowOne;

        private ControlRow rowTwo;

        private ControlRow rowThree;

        private ControlRow rowFour;

        private ControlRow rowSix;

        private ControlRow rowSeven;

        private ControlRow rowEight;

        private GridControl grid;

        /// <summary>
        /// Invocation list for AddCallback subscribers; it is null when no callback is registered.
        /// </summary>
        private StateChangedHandler stateChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Adds a callback without a lock. If another thread changes stateChanged between the read
        /// and CompareExchange, the exchange returns that newer delegate, which differs from val2,
        /// so the loop combines onto it and tries again.
        /// </summary>
        public void AddCallback(StateChangedHandler value)
        {
            StateChangedHandler val = stateChanged;
            StateChangedHandler val2;
            do
            {
                val2 = val;
                StateChangedHandler value2 = (StateChangedHandler)Delegate.Combine(val2, value);
                val = Interlocked.CompareExchange(ref stateChanged, value2, val2);
            }
            while (val != val2);
        }

        /// <summary>
        /// Removes a callback with the same retry loop as AddCallback. Removing the last callback
        /// leaves stateChanged null, and removing one that was never added leaves the list
        /// unchanged.
        /// </summary>
        public void RemoveCallback(StateChangedHandler value)
        {
            StateChangedHandler val = stateChanged;
            StateChangedHandler val2;
            do
            {
                val2 = val;
                StateChangedHandler value2 = (StateChangedHandler)Delegate.Remove(val2, value);
                val = Interlocked.CompareExchange(ref stateChanged, value2, val2);
            }
            while (val != val2);
        }

        public CustomComboBox GetUnitComboBox()
        {
            return unitComboBox;
        }

        private void SetUnitComboBox(CustomComboBox value)
        {
            unitComboBox = value;
        }

        public ControlsWindowForm GetControlsForm()
        {
            return controlsForm;
        }

        public void SetControlsForm(ControlsWindowForm value)
        {
            controlsForm = value;
        }

        /// <summary>
        /// Returns the same grid as GetMainGrid.
        /// </summary>
        public GridControl GetGridControl()
        {
            return GetMainGrid();
        }

        public NumericField GetBindingOne()
        {
            return bindingOne;
        }

        public NumericField GetBindingTwo()
        {
            return bindingTwo;
        }

        public NumericField GetBindingThree()
        {
            return bindingThree;
        }

        public NumericField GetBindingFour()
        {
            return bindingFour;
        }

        public NumericField GetBindingFive()
        {
            return bindingFive;
        }

        public NumericField GetBindingSix()
        {
            return bindingSix;
        }

        public NumericField GetBindingSeven()
        {
            return bindingSeven;
        }

        public NumericField GetBindingEight()
        {
            return bindingEight;
        }

        public ToggleControl GetToggle()
        {
            return toggle;
        }

        private void SetToggle(ToggleControl value)
        {
            toggle = value;
        }

        /// <summary>
        /// Order matters: rows must exist before CreateGroups places them and wires their handlers.
        /// Groups and the toggle must exist before CreateGrid places them and calls ApplyMode,
        /// which reads mainGroup, frame and the toggle.
        /// </summary>
        public ParameterPanel2()
        {
            parameterOne = new Parameter(0.0);
            parameterTwo = new Parameter(0.0);
            parameterThree = new Parameter(0.0);
            parameterFour = new Parameter(0.0);
            parameterFive = new Parameter(0.0);
            parameterSix = new Parameter(0.0);
            parameterSeven = new Parameter(0.0);
            parameterEight = new Parameter(0.0);
            SetControlsForm(new ControlsWindowForm(StringPool.LazyText97()));
            CreateModeComboBox();
            CreateRows();
            CreateGroups();
            CreateToggle();
            CreateGrid();
        }

        private void CreateModeComboBox()
        {
            SetUnitComboBox(new CustomComboBox());
            // Offers every kind except Unknown, and each item carries its kind as its value.
            List<FourthChoiceKind> list = Enum.GetValues(typeof(FourthChoiceKind)).Cast<FourthChoiceKind>().ToList();
            list.Remove(FourthChoiceKind.Unknown);
            CustomComboBoxItemContract[] items = list.Select((FourthChoiceKind j) => new CustomComboBoxItemContract(LabelFormatter.GetModeLabel(j), j)).ToArray();
            GetUnitComboBox().A().A(StringPool.LazyText7(), items, null, System.Windows.GridLength.Auto);
            GetUnitComboBox().A().SelectedIndex = 0;
            // Subscribed only after SelectedIndex is set, so the initial selection cannot run
            // ApplyMode before frame and grid exist.
            GetUnitComboBox().A().A(new EventHandler(OnModeChanged));
        }

        private void CreateRows()
        {
            // All eight fields use millimetres.
            Unit milimeter = Application.Units.CommonUnits.Milimeter;
            rowThree = CreateRow(Strings2.CU(), Strings2.Cz(), milimeter, parameterThree, StringPool.LazyText167(), out bindingThree, StringPool.LazyText119());
            rowOne = CreateRow(Strings2.aW(), Strings2.GB(), milimeter, parameterOne, StringPool.LazyText158(), out bindingOne, StringPool.LazyText122());
            rowTwo = CreateRow(Strings2.B(), Strings2.QP(), milimeter, parameterTwo, StringPool.LazyText168(), out bindingTwo, StringPool.LazyText121());
            rowFour = CreateRow(Strings2.cT(), Strings2.cb(), milimeter, parameterFour, StringPool.LazyText169(), out bindingFour, StringPool.LazyText120());
            rowFive = CreateRow(Strings2.FM(), Strings2.ik(), milimeter, parameterFive, StringPool.LazyText170(), out bindingFive, StringPool.LazyText171());
            rowSix = CreateRow(Strings2.Ge(), Strings2.IS(), milimeter, parameterSix, StringPool.LazyText172(), out bindingSix, StringPool.LazyText171());
            rowSeven = CreateRow(Strings2.cT(), Strings2.Qj(), milimeter, parameterSeven, StringPool.LazyText173(), out bindingSeven, StringPool.LazyText117());
            rowEight = CreateRow(Strings2.DB(), Strings2.GE(), milimeter, parameterEight, StringPool.LazyText174(), out bindingEight, StringPool.LazyText118());
        }

        /// <summary>
        /// Both groups get their own TableModel and their own list of three ratios, 0.2 + 0.35 +
        /// 0.45 = 1.0. That matches the three cells in each ControlRow.
        /// </summary>
        private void CreateGroups()
        {
            TableModel model = new TableModel();
            LengthList val = new LengthList(3);
            val.A(new Ratio(0.2));
            val.A(new Ratio(0.35));
            val.A(new Ratio(0.45));
            string[] labels = Labels.CTX.ToArray();
            mainGroup = new ChoiceGroup(model, val, 6, labels);
            mainGroup.A(new GridRow[6] { rowThree, rowOne, rowTwo, rowFour, rowFive, rowSix });
            model = new TableModel();
            val = new LengthList(3);
            val.A(new Ratio(0.2));
            val.A(new Ratio(0.35));
            val.A(new Ratio(0.45));
            extraGroup = new ChoiceGroup(model, val, 2, labels);
            extraGroup.A(new GridRow[2] { rowSeven, rowEight });
            // Handlers are attached once per field here. This runs once, from the constructor, so
            // no field gets duplicate handlers.
            foreach (ControlBinding value in bindings.Values)
            {
                AttachHandlers(value.GetBinding(), value.GetTooltip(), value.GetValueText(), value.GetParameterValue());
            }
        }

        /// <summary>
        /// Starts checked; ApplyMode unchecks it when the mode is None.
        /// </summary>
        private void CreateToggle()
        {
            SetToggle(new ToggleControl
            {
                Text = Strings2.J(),
                Type = ToggleControlType.CheckBox,
                CheckState = CheckState.Checked
            });
            GetToggle().CheckedChanged += OnToggleChanged;
        }

        private void CreateGrid()
        {
            // A 7×6 grid: the combo box, main group, frame and toggle occupy rows 0, 1, 3 and 6,
            // each spanning all six columns. Columns 2 and 5 take 0.3 and the rest size
            // automatically.
            grid = new GridControl(StringPool.LazyText175(), 7, 6);
            grid.SetControl(0, 0, new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(GetUnitComboBox())));
            grid.SetColumnSpan(0, 0, 6);
            grid.SetControl(1, 0, mainGroup.A());
            grid.SetColumnSpan(1, 0, 6);
            frame = FrameBuilder.A(Strings2.cb(), new BaseControl[] { extraGroup.A() });
            grid.SetControl(3, 0, frame);
            grid.SetColumnSpan(3, 0, 6);
            grid.SetControl(6, 0, GetToggle());
            grid.SetColumnSpan(6, 0, 6);
            grid.WidthRatios[0] = GridControl.AutoRatioValue;
            grid.WidthRatios[1] = GridControl.AutoRatioValue;
            grid.WidthRatios[2] = 0.3;
            grid.WidthRatios[3] = GridControl.AutoRatioValue;
            grid.WidthRatios[4] = GridControl.AutoRatioValue;
            grid.WidthRatios[5] = 0.3;
            grid.MinWidth = 300.0;
            // Applies the starting selection so row and group visibility match the combo box
            // before first display. This needs frame, built just above.
            ApplyMode((FourthChoiceKind)GetUnitComboBox().A().SelectedIndex);
        }

        /// <summary>
        /// Builds a label, a help label and a NumericField bound to valuesource, then records all
        /// of them in a ControlBinding. The field is returned through valuetextbox so the caller
        /// can keep it in its own field.
        /// </summary>
        private ControlRow CreateRow(string text, string helpText, Unit unit, Parameter valuesource, string paramname, out NumericField valuetextbox, string textonchecked)
        {
            LabelItem label = new LabelItem(text);
            LabelItem help = new LabelItem(helpText);
            valuetextbox = new NumericField(valuesource, unit, paramname);
            ControlRow row = new ControlRow(new CellItem[] { label, help, valuetextbox });
            ControlBinding binding = new ControlBinding();
            binding.SetBinding(valuetextbox);
            binding.SetTooltip(textonchecked);
            binding.SetValueText(paramname);
            binding.SetParameterValue(valuesource);
            binding.SetRow(row);
            bindings[valuetextbox] = binding;
            return row;
        }

        private void AttachHandlers(NumericField valuetextbox, string name, string textonchecked, Parameter valuesource)
        {
            valuetextbox.a(false);
            // Each value change copies the field's value into its Parameter.
            valuetextbox.A((object sender, ValueChangedEventArgs e) =>
            {
                ApplyValue(valuetextbox, name, textonchecked, valuesource);
            });
            valuetextbox.A((object sender, EventArgs e) =>
            {
                RaiseStateChanged(name, 12);
            });
            // If sender is not a NumericField, G is skipped, but state 0 is still raised.
            valuetextbox.B((object sender, EventArgs e) =>
            {
                if (sender is NumericField field)
                {
                    field.G();
                }
                RaiseStateChanged(name, 0);
            });
            valuetextbox.C((object sender, EventArgs e) =>
            {
                OnPropertyChanged((!showCheckedText) ? StringPool.LazyText77() : textonchecked);
            });
        }

        /// <summary>
        /// Reads the kind stored in the selected item rather than its index, so the mode follows
        /// the item's own value.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            ApplyMode((FourthChoiceKind)GetUnitComboBox().A().A().Value);
            OnPropertyChanged((!showCheckedText) ? StringPool.LazyText77() : StringPool.LazyText95());
        }

        private void OnToggleChanged(object sender, CheckedChangedEventArgs e)
        {
            OnPropertyChanged((!showCheckedText) ? StringPool.LazyText77() : StringPool.LazyText116());
        }

        /// <summary>
        /// Pushes the field's current value into its bound Parameter through ParameterBinder.
        /// </summary>
        private void ApplyValue(NumericField valuetextbox, string name, string textonchecked, Parameter valuesource)
        {
            ParameterBinder.A(valuesource, valuetextbox.g());
        }

        /// <summary>
        /// Hides every row first, so each case only names the rows to show. First shows rows Three
        /// and Five; Second shows Two, One, Five and Six; Third shows Three, Four and Five; each of
        /// these also shows Seven and Eight. For a kind with no case here, the group and frame are
        /// shown but no rows are.
        /// </summary>
        private void ApplyMode(FourthChoiceKind state)
        {
            HideRows();
            switch (state)
            {
                case FourthChoiceKind.None:
                    mainGroup.A().IsVisible = false;
                    frame.IsVisible = false;
                    break;
                default:
                    mainGroup.A().IsVisible = true;
                    frame.IsVisible = true;
                    break;
            }

            switch (state)
            {
                // None hides the group and frame and unchecks the toggle. Grid row 6 stays hidden
                // from HideRows.
                case FourthChoiceKind.None:
                    GetToggle().CheckState = CheckState.Unchecked;
                    break;
                case FourthChoiceKind.First:
                    ShowRow(rowThree, 1, 0);
                    ShowRow(rowFive, 2, 0);
                    SetExtraRowsVisible(true);
                    // The toggle row reappears only if SetUpdatesAllowed last passed true.
                    ControlHelper.SetRowVisible(grid, 6, updatesAllowed);
                    break;
                case FourthChoiceKind.Second:
                    ShowRow(rowTwo, 1, 0);
                    ShowRow(rowOne, 1, 3);
                    ShowRow(rowFive, 2, 0);
                    ShowRow(rowSix, 2, 3);
                    SetExtraRowsVisible(true);
                    ControlHelper.SetRowVisible(grid, 6, updatesAllowed);
                    break;
                case FourthChoiceKind.Third:
                    ShowRow(rowThree, 1, 0);
                    ShowRow(rowFour, 1, 3);
                    ShowRow(rowFive, 2, 0);
                    SetExtraRowsVisible(true);
                    ControlHelper.SetRowVisible(grid, 6, updatesAllowed);
                    break;
            }
        }

        /// <summary>
        /// Also hides grid row 6, the toggle, so only ApplyMode or SetUpdatesAllowed can bring it
        /// back.
        /// </summary>
        private void HideRows()
        {
            rowThree.Hide();
            rowOne.Hide();
            rowTwo.Hide();
            rowFour.Hide();
            rowFive.Hide();
            rowSix.Hide();
            rowSeven.Hide();
            rowEight.Hide();
            ControlHelper.SetRowVisible(grid, 6, false);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a field not created by this panel.
        /// </summary>
        public Parameter GetParameter(NumericField key)
        {
            return bindings[key].GetParameterValue();
        }

        private void ShowRow(ControlRow contol, int row, int column)
        {
            contol.Show();
        }

        private void SetExtraRowsVisible(bool val)
        {
            if (val)
            {
                rowSeven.Show();
                rowEight.Show();
            }
            else
            {
                rowSeven.Hide();
                rowEight.Hide();
            }
        }

        /// <summary>
        /// Shows the toggle row only when updates are allowed and the selected mode is not None.
        /// For example, true while in None keeps it hidden, but a later switch to First shows it,
        /// because ApplyMode reads updatesAllowed.
        /// </summary>
        public void SetUpdatesAllowed(bool isChecked)
        {
            updatesAllowed = isChecked;
            if (updatesAllowed && (FourthChoiceKind)GetUnitComboBox().A().A().Value != FourthChoiceKind.None)
            {
                ControlHelper.SetRowVisible(grid, 6, true);
            }
            else
            {
                ControlHelper.SetRowVisible(grid, 6, false);
            }
        }

        private void OnPropertyChanged(string property)
        {
            // With no subscribers this does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Copies the delegate to a local first, so a RemoveCallback that empties the list between
        /// the null check and the call cannot cause a null invocation.
        /// </summary>
        private void RaiseStateChanged(string name, int executionState)
        {
            StateChangedHandler e = stateChanged;
            if (e != null)
            {
                ChangeArgs args = new ChangeArgs();
                args.SetId(name);
                args.SetValue(executionState);
                e(args);
            }
        }

        /// <summary>
        /// Non-null once the constructor has returned, because CreateGrid assigns it.
        /// </summary>
        public GridControl GetMainGrid()
        {
            return grid;
        }
    }
}

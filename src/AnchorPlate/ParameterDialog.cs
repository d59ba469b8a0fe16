/*
 * Builds and runs a parameter panel: a mode list, up to seven numeric inputs with labels, a type
 * list, a formula radio list and a button, all placed on one 9-by-5 grid that is added to a
 * ControlsWindowForm. The constructor creates the controls, attaches handlers and then lays out
 * the grid, in that order, because the handlers and the mode and type swaps use the grid. Changing
 * the mode moves different inputs into grid rows 1 and 2 and sets the visibility of rows 3 to 5.
 * The formula item texts are rebuilt from the current input values. Listeners hear about changes
 * in two ways: PropertyChanged for selections and applied values, and a private ParameterChanged
 * event, reached through the add and remove methods, when an input gains or loses focus.
 */
namespace AnchorPlate
{
    using global::E;
    using global::H;
    using global::I;
    using global::Strings;
    using System;
    using System.ComponentModel;
    using TFlex.Dialogs;

    public class ParameterDialog : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false. While it is false, most handlers raise PropertyChanged with the shared
        /// name LazyText77; when it is true, each handler raises its own name instead.
        /// </summary>
        private bool useDetailedNotifications;
        /// <summary>
        /// Kept private, so outside code can only subscribe or unsubscribe through
        /// AddParameterChangedHandler and RemoveParameterChangedHandler. It is raised only by
        /// OnParameterChanged, from the focus handlers.
        /// </summary>
        private event ParameterChangedHandler ParameterChanged;

        /// <summary>
        /// Raised by OnPropertyChanged after a selection change in a list or after an input's
        /// ChangesApplied event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds five items at indexes 0 to 4. OnModeChanged compares item Ids against the same
        /// LazyText47 to LazyText51 values, and UpdateFormulaItems reads SelectedIndex, so the
        /// order of the items and their Ids must stay as created.
        /// </summary>
        public SelectControl ModeSelect { get; set; }

        private StaticTextControl ValueOneLabel { get; set; }

        private StaticTextControl ValueTwoLabel { get; set; }

        private StaticTextControl ValueThreeLabel { get; set; }

        private StaticTextControl ValueFourLabel { get; set; }

        private StaticTextControl ValueFiveLabel { get; set; }

        private StaticTextControl ValueSixLabel { get; set; }

        /// <summary>
        /// ValueOne to ValueSeven are created in CreateControls. Only ValueOne to ValueFive raise
        /// OnValueChanged; every input raises focus and applied events.
        /// </summary>
        public NumericInputControl ValueOne { get; set; }

        public NumericInputControl ValueTwo { get; set; }

        public NumericInputControl ValueThree { get; set; }

        public NumericInputControl ValueFour { get; set; }

        public NumericInputControl ValueFive { get; set; }

        public NumericInputControl ValueSix { get; set; }

        private StaticTextControl HeaderText { get; set; }

        public SelectControl TypeSelect { get; set; }

        private StaticTextControl ValueSevenLabel { get; set; }

        public NumericInputControl ValueSeven { get; set; }

        /// <summary>
        /// A radio list with two items. Their texts are rewritten by UpdateFormulaItems each time a
        /// value or the mode changes.
        /// </summary>
        public SelectControl FormulaSelect { get; set; }

        public ButtonControl ApplyButton { get; set; }

        public ControlsWindowForm MainForm { get; set; }

        /// <summary>
        /// Assigned only in CreateLayout. Until the constructor reaches that call it is null, so
        /// any handler that touches it must not run earlier.
        /// </summary>
        public GridControl LayoutGrid { get; private set; }

        /// <summary>
        /// Adds a handler to the private ParameterChanged event. The handler then receives a
        /// ChangeArgs built by OnParameterChanged on each focus change of an input.
        /// </summary>
        public void AddParameterChangedHandler(ParameterChangedHandler handler)
        {
            this.ParameterChanged += handler;
        }

        public void RemoveParameterChangedHandler(ParameterChangedHandler handler)
        {
            this.ParameterChanged -= handler;
        }

        /// <summary>
        /// One shared placeholder that OnModeChanged puts into the grid cells a mode leaves blank.
        /// This keeps stale inputs from staying in row 2.
        /// </summary>
        private StaticTextControl emptyText = new StaticTextControl(StringPool.LazyText7(), StringPool.LazyText7());
        /// <summary>
        /// The order of calls matters. SubscribeEvents needs the controls that CreateControls
        /// makes, CreateLayout assigns LayoutGrid before any user-driven handler can use it, and
        /// the grid is added to the form only after it is filled.
        /// </summary>
        public ParameterDialog()
        {
            this.MainForm = new ControlsWindowForm(StringPool.LazyText45());
            this.CreateControls();
            this.SubscribeEvents();
            this.CreateLayout();
            this.MainForm.Controls.Add(this.LayoutGrid);
        }

        /// <summary>
        /// Returns the same grid object as the LayoutGrid property, so callers can embed the panel
        /// elsewhere instead of using MainForm.
        /// </summary>
        public GridControl GetGrid()
        {
            return this.LayoutGrid;
        }

        /// <summary>
        /// Creates every control and sets its starting state. No handler is attached yet, so
        /// setting the starting selections here runs none of this class's handlers, which would
        /// otherwise touch the still-null LayoutGrid.
        /// </summary>
        private void CreateControls()
        {
            this.ModeSelect = new SelectControl(StringPool.LazyText46());
            this.ModeSelect.Mode = SelectControlMode.ListBox;
            this.ModeSelect.Items.Insert(0, new SelectControlItem(StringPool.LazyText47(), Strings2.cw()));
            this.ModeSelect.Items.Insert(1, new SelectControlItem(StringPool.LazyText48(), Strings2.dE()));
            this.ModeSelect.Items.Insert(2, new SelectControlItem(StringPool.LazyText49(), Strings2.Iu()));
            this.ModeSelect.Items.Insert(3, new SelectControlItem(StringPool.LazyText50(), Strings2.bG()));
            this.ModeSelect.Items.Insert(4, new SelectControlItem(StringPool.LazyText51(), Strings2.MD()));
            // Index 0 matches the layout CreateLayout builds, with ValueOne and ValueFive in row 1
            // and ValueTwo in row 2, so no layout swap is needed at startup.
            this.ModeSelect.SelectedIndex = 0;

            this.ValueOneLabel = new StaticTextControl(StringPool.LazyText52());
            // Each label text is joined from three pieces with LazyText53 in the middle.
            // ValueTwoLabel and ValueFourLabel start with identical texts, and OnModeChanged may
            // rewrite ValueTwoLabel, ValueThreeLabel and ValueFourLabel later.
            this.ValueOneLabel.Text = Strings2.B() + StringPool.LazyText53() + Strings2.GB();
            this.ValueTwoLabel = new StaticTextControl(StringPool.LazyText54());
            this.ValueTwoLabel.Text = Strings2.aW() + StringPool.LazyText53() + Strings2.QP();
            this.ValueThreeLabel = new StaticTextControl(StringPool.LazyText55());
            this.ValueThreeLabel.Text = Strings2.BV() + StringPool.LazyText53() + Strings2.QQ();
            this.ValueFourLabel = new StaticTextControl(StringPool.LazyText56());
            this.ValueFourLabel.Text = Strings2.aW() + StringPool.LazyText53() + Strings2.QP();
            this.ValueFiveLabel = new StaticTextControl(StringPool.LazyText57());
            this.ValueFiveLabel.Text = Strings2.iO() + StringPool.LazyText53() + Strings2.KU();
            this.ValueSixLabel = new StaticTextControl(StringPool.LazyText58());
            this.ValueSixLabel.Text = Strings2.CU() + StringPool.LazyText53() + Strings2.Cz();

            this.ValueOne = new NumericInputControl(StringPool.LazyText59());
            this.ValueTwo = new NumericInputControl(StringPool.LazyText60());
            this.ValueThree = new NumericInputControl(StringPool.LazyText61());
            this.ValueFour = new NumericInputControl(StringPool.LazyText62());
            this.ValueFive = new NumericInputControl(StringPool.LazyText63());
            this.ValueSix = new NumericInputControl(StringPool.LazyText64());

            // Its three item Ids, LazyText66 to LazyText68, are what OnTypeChanged compares
            // against to decide the visibility of row 5.
            this.TypeSelect = new SelectControl(StringPool.LazyText65(), SelectControlMode.ListBox);
            this.TypeSelect.Items.Insert(0, new SelectControlItem(StringPool.LazyText66(), Strings2.cu()));
            this.TypeSelect.Items.Insert(1, new SelectControlItem(StringPool.LazyText67(), Strings2.cU()));
            this.TypeSelect.Items.Insert(2, new SelectControlItem(StringPool.LazyText68(), Strings2.cV()));
            this.TypeSelect.SelectedIndex = 0;

            this.HeaderText = new StaticTextControl(Strings2.Hp());
            this.ValueSevenLabel = new StaticTextControl(StringPool.LazyText69());
            this.ValueSevenLabel.Text = Strings2.cT() + StringPool.LazyText53() + Strings2.cb();
            this.ValueSeven = new NumericInputControl(StringPool.LazyText70());
            this.FormulaSelect = new SelectControl(StringPool.LazyText71());
            this.FormulaSelect.Mode = SelectControlMode.RadioButton;
            this.FormulaSelect.Label = Strings2.js();
            this.FormulaSelect.LabelPosition = LabelPosition.Top;
            // The starting texts use the inputs' values at construction time and leave out the
            // LazyText53 piece that UpdateFormulaItems inserts. They are replaced on the first
            // value, mode or ValueSix change.
            this.FormulaSelect.Items.Insert(0, new SelectControlItem(StringPool.LazyText72(), Strings2.Ic() + this.ValueOne.Value.ToString() + StringPool.LazyText73() + this.ValueFive.Value.ToString() + StringPool.LazyText74() + this.ValueTwo.Value.ToString()));
            this.FormulaSelect.Items.Insert(1, new SelectControlItem(StringPool.LazyText75(), Strings2.jV() + this.ValueFive.Value.ToString() + StringPool.LazyText73() + this.ValueOne.Value.ToString() + StringPool.LazyText73() + this.ValueTwo.Value.ToString()));
            // The second formula item is selected at startup. Setting it here, before any handler
            // is attached, raises no PropertyChanged.
            this.FormulaSelect.SelectedIndex = 1;
            this.ApplyButton = new ButtonControl(StringPool.LazyText76());
            this.ApplyButton.IsEnabled = true;
            this.ApplyButton.IsVisible = true;
        }
        /// <summary>
        /// Wires every control event to its handler. Each numeric input has three handlers:
        /// GotFocus and LostFocus feed ParameterChanged, and ChangesApplied feeds PropertyChanged.
        /// </summary>
        private void SubscribeEvents()
        {
            this.ModeSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnModeChanged);
            this.TypeSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnTypeChanged);
            this.ValueOne.GotFocus += new EventHandler<BaseEventArgs>(this.OnValueOneGotFocus);
            this.ValueTwo.GotFocus += new EventHandler<BaseEventArgs>(this.OnValueTwoGotFocus);
            this.ValueThree.GotFocus += new EventHandler<BaseEventArgs>(this.OnValueThreeGotFocus);
            this.ValueFour.GotFocus += new EventHandler<BaseEventArgs>(this.OnValueFourGotFocus);
            this.ValueFive.GotFocus += new EventHandler<BaseEventArgs>(this.OnValueFiveGotFocus);
            this.ValueSix.GotFocus += new EventHandler<BaseEventArgs>(this.OnValueSixGotFocus);
            this.ValueSeven.GotFocus += new EventHandler<BaseEventArgs>(this.OnValueSevenGotFocus);
            this.ValueOne.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueOneLostFocus);
            this.ValueTwo.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueTwoLostFocus);
            this.ValueThree.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueThreeLostFocus);
            this.ValueFour.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueFourLostFocus);
            this.ValueFive.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueFiveLostFocus);
            this.ValueSix.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueSixLostFocus);
            this.ValueSeven.LostFocus += new EventHandler<BaseEventArgs>(this.OnValueSevenLostFocus);
            this.ValueOne.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueOneApplied);
            this.ValueTwo.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueTwoApplied);
            this.ValueThree.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueThreeApplied);
            this.ValueFour.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueFourApplied);
            this.ValueFive.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueFiveApplied);
            this.ValueSix.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueSixApplied);
            this.ValueSeven.ChangesApplied += new EventHandler<BaseEventArgs>(this.OnValueSevenApplied);
            // With timed auto-apply turned off, the input is applied by the explicit ApplyChanges
            // call in the LostFocus handlers, or by whatever else raises ChangesApplied.
            this.ValueOne.AutoApplyByTimeout = false;
            this.ValueTwo.AutoApplyByTimeout = false;
            this.ValueThree.AutoApplyByTimeout = false;
            this.ValueFour.AutoApplyByTimeout = false;
            this.ValueFive.AutoApplyByTimeout = false;
            this.ValueSix.AutoApplyByTimeout = false;
            this.ValueSeven.AutoApplyByTimeout = false;
            // Only ValueOne to ValueFive refresh the formula texts on every value change. ValueSix
            // refreshes them only in OnValueSixApplied, and ValueSeven never feeds them.
            this.ValueOne.ValueChanged += new EventHandler<ValueChangedEventArgs>(this.OnValueChanged);
            this.ValueTwo.ValueChanged += new EventHandler<ValueChangedEventArgs>(this.OnValueChanged);
            this.ValueThree.ValueChanged += new EventHandler<ValueChangedEventArgs>(this.OnValueChanged);
            this.ValueFour.ValueChanged += new EventHandler<ValueChangedEventArgs>(this.OnValueChanged);
            this.ValueFive.ValueChanged += new EventHandler<ValueChangedEventArgs>(this.OnValueChanged);
            this.FormulaSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnFormulaChanged);
            this.ApplyButton.Clicked += new EventHandler<BaseEventArgs>(this.OnApplyClicked);
        }

        /// <summary>
        /// Rebuilds the formula item texts whenever one of the five subscribed inputs changes. It
        /// raises no notification of its own.
        /// </summary>
        private void OnValueChanged(object sender, ValueChangedEventArgs args)
        {
            this.UpdateFormulaItems();
        }

        /// <summary>
        /// Raises only a PropertyChanged notification. The selected formula is not read here, so
        /// listeners must read FormulaSelect themselves.
        /// </summary>
        private void OnFormulaChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText78());
            }
        }

        private void OnApplyClicked(object sender, BaseEventArgs args)
        {
        }

        /// <summary>
        /// Sets the visibility of row 5, which holds ValueSevenLabel and ValueSeven: false for the
        /// first type item and true for the second or third. An Id matching none of these leaves
        /// the row as it was, but a notification is still raised.
        /// </summary>
        private void OnTypeChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            if (args.SelectedItem.Id == StringPool.LazyText66())
            {
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 5, false);
            }
            else if ((args.SelectedItem.Id == StringPool.LazyText67()) || (args.SelectedItem.Id == StringPool.LazyText68()))
            {
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 5, true);
            }
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText79());
            }
        }

        /// <summary>
        /// ValueOne to ValueFour and ValueSeven use the same pattern: on ChangesApplied, raise the
        /// shared LazyText77 name, or in detailed mode a name for this input alone.
        /// </summary>
        private void OnValueSevenApplied(object sender, BaseEventArgs args)
        {
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText80());
            }
        }

        private void OnValueOneApplied(object sender, BaseEventArgs args)
        {
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText81());
            }
        }

        private void OnValueTwoApplied(object sender, BaseEventArgs args)
        {
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText82());
            }
        }

        private void OnValueThreeApplied(object sender, BaseEventArgs args)
        {
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText83());
            }
        }

        private void OnValueFourApplied(object sender, BaseEventArgs args)
        {
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText84());
            }
        }

        /// <summary>
        /// Unlike the other applied handlers, this one raises LazyText85 rather than the shared
        /// LazyText77 in the non-detailed branch, so listeners filtering on LazyText77 do not see
        /// ValueFive applies.
        /// </summary>
        private void OnValueFiveApplied(object sender, BaseEventArgs args)
        {
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText85());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText86());
            }
        }

        /// <summary>
        /// Refreshes the formula texts first, because ValueSix has no ValueChanged subscription.
        /// Without this call, a new ValueSix would show up in the formula texts only after some
        /// other trigger.
        /// </summary>
        private void OnValueSixApplied(object sender, BaseEventArgs args)
        {
            this.UpdateFormulaItems();
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText87());
            }
        }

        /// <summary>
        /// Each LostFocus handler calls ApplyChanges on its input and then raises ParameterChanged
        /// with that input's Id and 0. The Ids LazyText88 to LazyText94 are shared with the
        /// matching GotFocus handlers.
        /// </summary>
        private void OnValueSevenLostFocus(object sender, BaseEventArgs args)
        {
            this.ValueSeven.ApplyChanges();
            this.OnParameterChanged(StringPool.LazyText88(), 0);
        }

        private void OnValueOneLostFocus(object sender, BaseEventArgs args)
        {
            this.ValueOne.ApplyChanges();
            this.OnParameterChanged(StringPool.LazyText89(), 0);
        }

        private void OnValueTwoLostFocus(object sender, BaseEventArgs args)
        {
            this.ValueTwo.ApplyChanges();
            this.OnParameterChanged(StringPool.LazyText90(), 0);
        }

        private void OnValueThreeLostFocus(object sender, BaseEventArgs args)
        {
            this.ValueThree.ApplyChanges();
            this.OnParameterChanged(StringPool.LazyText91(), 0);
        }

        private void OnValueFourLostFocus(object sender, BaseEventArgs args)
        {
            this.ValueFour.ApplyChanges();
            this.OnParameterChanged(StringPool.LazyText92(), 0);
        }

        private void OnValueFiveLostFocus(object sender, BaseEventArgs args)
        {
            this.ValueFive.ApplyChanges();
            this.OnParameterChanged(StringPool.LazyText93(), 0);
        }

        private void OnValueSixLostFocus(object sender, BaseEventArgs args)
        {
            this.ValueSix.ApplyChanges();
            this.OnParameterChanged(StringPool.LazyText94(), 0);
        }

        /// <summary>
        /// Each GotFocus handler raises ParameterChanged with the same Id its LostFocus handler
        /// uses, but with 12 instead of 0. Listeners can tell entering a field from leaving it only
        /// by that integer.
        /// </summary>
        private void OnValueSevenGotFocus(object sender, BaseEventArgs args)
        {
            this.OnParameterChanged(StringPool.LazyText88(), 12);
        }

        private void OnValueOneGotFocus(object sender, BaseEventArgs args)
        {
            this.OnParameterChanged(StringPool.LazyText89(), 12);
        }

        private void OnValueTwoGotFocus(object sender, BaseEventArgs args)
        {
            this.OnParameterChanged(StringPool.LazyText90(), 12);
        }

        private void OnValueThreeGotFocus(object sender, BaseEventArgs args)
        {
            this.OnParameterChanged(StringPool.LazyText91(), 12);
        }

        private void OnValueFourGotFocus(object sender, BaseEventArgs args)
        {
            this.OnParameterChanged(StringPool.LazyText92(), 12);
        }

        private void OnValueFiveGotFocus(object sender, BaseEventArgs args)
        {
            this.OnParameterChanged(StringPool.LazyText93(), 12);
        }

        private void OnValueSixGotFocus(object sender, BaseEventArgs args)
        {
            this.OnParameterChanged(StringPool.LazyText94(), 12);
        }

        /// <summary>
        /// Builds both formula texts from three numbers: a first operand, ValueFive, and a third
        /// value picked by mode. For example, in mode 0 with ValueOne 20, ValueFive 8 and ValueTwo
        /// 10, item 0 becomes the Ic() text, LazyText53, 20, LazyText73, 8, LazyText74 and 10 in
        /// that order. Item 1 puts ValueFive before the first operand and joins all three with
        /// LazyText73.
        /// </summary>
        private void UpdateFormulaItems()
        {
            double thirdValue = this.ValueTwo.Value;
            // The default of ValueTwo covers modes 0 and 2, and any index outside the listed
            // cases.
            switch (this.ModeSelect.SelectedIndex)
            {
                case 1:
                    thirdValue = this.ValueFour.Value;
                    break;

                case 3:
                    thirdValue = this.ValueSix.Value;
                    break;

                // In mode 4, the larger of ValueTwo and ValueThree is used. With ValueTwo 10 and
                // ValueThree 15, thirdValue becomes 15; with ValueThree 7, it stays 10. When the
                // two are equal, ValueTwo's value is kept.
                case 4:
                    if (this.ValueThree.Value > thirdValue)
                    {
                        thirdValue = this.ValueThree.Value;
                    }
                    break;
            }
            // Mode 3 puts ValueSix into row 1 in place of ValueOne, so ValueSix replaces ValueOne
            // as the first operand. In that mode the third value is also ValueSix, so for ValueSix
            // 12 and ValueFive 4, item 0 reads 12, 4 and 12.
            if (this.ModeSelect.SelectedIndex == 3)
            {
                this.FormulaSelect.Items[0].Text = Strings2.Ic() + StringPool.LazyText53() + this.ValueSix.Value.ToString() + StringPool.LazyText73() + this.ValueFive.Value.ToString() + StringPool.LazyText74() + thirdValue.ToString();
                this.FormulaSelect.Items[1].Text = Strings2.jV() + StringPool.LazyText53() + this.ValueFive.Value.ToString() + StringPool.LazyText73() + this.ValueSix.Value.ToString() + StringPool.LazyText73() + thirdValue.ToString();
            }
            else
            {
                this.FormulaSelect.Items[0].Text = Strings2.Ic() + StringPool.LazyText53() + this.ValueOne.Value.ToString() + StringPool.LazyText73() + this.ValueFive.Value.ToString() + StringPool.LazyText74() + thirdValue.ToString();
                this.FormulaSelect.Items[1].Text = Strings2.jV() + StringPool.LazyText53() + this.ValueFive.Value.ToString() + StringPool.LazyText73() + this.ValueOne.Value.ToString() + StringPool.LazyText73() + thirdValue.ToString();
            }
        }

        /// <summary>
        /// Swaps inputs into rows 1 and 2 by the selected item's Id and sets the visibility of rows
        /// 3 to 5. It then rebuilds the formula texts and notifies. An Id matching none of the five
        /// branches leaves the grid unchanged but still refreshes and notifies.
        /// </summary>
        private void OnModeChanged(object sender, SelectControlItemChangedEventArgs args)
        {
            string id = args.SelectedItem.Id;
            if (id == StringPool.LazyText47())
            {
                this.LayoutGrid.SetControl(1, 0, this.ValueOneLabel);
                this.LayoutGrid.SetControl(1, 1, this.ValueOne);
                this.LayoutGrid.SetControl(1, 3, this.ValueFiveLabel);
                this.LayoutGrid.SetControl(1, 4, this.ValueFive);
                // Resets the ValueTwoLabel text, because mode 4 sets it from Qp() instead of QP().
                // Switching back to mode 0 or 2 restores the starting text.
                this.ValueTwoLabel.Text = Strings2.aW() + StringPool.LazyText53() + Strings2.QP();
                this.LayoutGrid.SetControl(2, 0, this.ValueTwoLabel);
                this.LayoutGrid.SetControl(2, 1, this.ValueTwo);
                // Columns 3 and 4 of row 2 are filled with emptyText so that ValueThree and its
                // label, set there by mode 4, do not stay visible after switching away.
                this.LayoutGrid.SetControl(2, 3, this.emptyText);
                this.LayoutGrid.SetControl(2, 4, this.emptyText);
                // Rows 3 to 5 hold HeaderText, TypeSelect and the ValueSeven row; they are set
                // visible only in mode 2.
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 3, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 4, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 5, false);
            }
            else if (id == StringPool.LazyText48())
            {
                this.LayoutGrid.SetControl(1, 0, this.ValueOneLabel);
                this.LayoutGrid.SetControl(1, 1, this.ValueOne);
                this.LayoutGrid.SetControl(1, 3, this.ValueFiveLabel);
                this.LayoutGrid.SetControl(1, 4, this.ValueFive);
                this.ValueFourLabel.Text = Strings2.aW() + StringPool.LazyText53() + Strings2.QP();
                this.LayoutGrid.SetControl(2, 0, this.ValueFourLabel);
                this.LayoutGrid.SetControl(2, 1, this.ValueFour);
                this.LayoutGrid.SetControl(2, 3, this.emptyText);
                this.LayoutGrid.SetControl(2, 4, this.emptyText);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 3, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 4, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 5, false);
            }
            else if (id == StringPool.LazyText49())
            {
                this.LayoutGrid.SetControl(1, 0, this.ValueOneLabel);
                this.LayoutGrid.SetControl(1, 1, this.ValueOne);
                this.LayoutGrid.SetControl(1, 3, this.ValueFiveLabel);
                this.LayoutGrid.SetControl(1, 4, this.ValueFive);
                this.ValueTwoLabel.Text = Strings2.aW() + StringPool.LazyText53() + Strings2.QP();
                this.LayoutGrid.SetControl(2, 0, this.ValueTwoLabel);
                this.LayoutGrid.SetControl(2, 1, this.ValueTwo);
                this.LayoutGrid.SetControl(2, 3, this.emptyText);
                this.LayoutGrid.SetControl(2, 4, this.emptyText);
                // Mode 2 shows the header and type rows but leaves row 5 as it is. Whether
                // ValueSeven then appears depends on the type that OnTypeChanged last applied.
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 3, true);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 4, true);
            }
            else if (id == StringPool.LazyText50())
            {
                this.LayoutGrid.SetControl(1, 0, this.ValueSixLabel);
                this.LayoutGrid.SetControl(1, 1, this.ValueSix);
                this.LayoutGrid.SetControl(1, 3, this.ValueFiveLabel);
                this.LayoutGrid.SetControl(1, 4, this.ValueFive);
                // Mode 3 clears all of row 2, so in this mode only ValueSix and ValueFive are on
                // the grid.
                this.LayoutGrid.SetControl(2, 0, this.emptyText);
                this.LayoutGrid.SetControl(2, 1, this.emptyText);
                this.LayoutGrid.SetControl(2, 3, this.emptyText);
                this.LayoutGrid.SetControl(2, 4, this.emptyText);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 3, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 4, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 5, false);
            }
            else if (id == StringPool.LazyText51())
            {
                this.LayoutGrid.SetControl(1, 0, this.ValueOneLabel);
                this.LayoutGrid.SetControl(1, 1, this.ValueOne);
                this.LayoutGrid.SetControl(1, 3, this.ValueFiveLabel);
                this.LayoutGrid.SetControl(1, 4, this.ValueFive);
                this.ValueTwoLabel.Text = Strings2.aW() + StringPool.LazyText53() + Strings2.Qp();
                this.LayoutGrid.SetControl(2, 0, this.ValueTwoLabel);
                this.LayoutGrid.SetControl(2, 1, this.ValueTwo);
                this.ValueThreeLabel.Text = Strings2.BV() + StringPool.LazyText53() + Strings2.QQ();
                // Mode 4 is the only mode that places ValueThree on the grid. That matches
                // UpdateFormulaItems, which reads ValueThree only for index 4.
                this.LayoutGrid.SetControl(2, 3, this.ValueThreeLabel);
                this.LayoutGrid.SetControl(2, 4, this.ValueThree);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 3, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 4, false);
                H.ControlHelper.SetRowVisible(this.LayoutGrid, 5, false);
            }
            // Runs after the swap so the formula texts match the operands now on the grid. This
            // matters when switching into or out of mode 3, where ValueSix replaces ValueOne.
            this.UpdateFormulaItems();
            if (!this.useDetailedNotifications)
            {
                this.OnPropertyChanged(StringPool.LazyText77());
            }
            else
            {
                this.OnPropertyChanged(StringPool.LazyText95());
            }
        }

        /// <summary>
        /// Builds the starting grid. Row 0 holds the mode list, rows 1 and 2 hold label and input
        /// pairs in columns 0 and 1 and columns 3 and 4, rows 3 to 5 hold the header, the type list
        /// and the ValueSeven row, the formula list fills rows 6 to 8 on the left, and the button
        /// sits at the bottom right.
        /// </summary>
        private void CreateLayout()
        {
            this.LayoutGrid = new GridControl(StringPool.LazyText96(), 9, 5);
            this.LayoutGrid.SetControl(0, 0, this.ModeSelect);
            // Spans all five columns, so the mode list takes the full width of row 0. Rows 3 and 4
            // use the same span for the header and the type list.
            this.LayoutGrid.SetColumnSpan(0, 0, 5);
            this.LayoutGrid.SetControl(1, 0, this.ValueOneLabel);
            this.LayoutGrid.SetControl(1, 1, this.ValueOne);
            this.LayoutGrid.SetControl(1, 3, this.ValueFiveLabel);
            this.LayoutGrid.SetControl(1, 4, this.ValueFive);
            this.LayoutGrid.SetControl(2, 0, this.ValueTwoLabel);
            this.LayoutGrid.SetControl(2, 1, this.ValueTwo);
            this.LayoutGrid.SetControl(3, 0, this.HeaderText);
            this.LayoutGrid.SetColumnSpan(3, 0, 5);
            this.LayoutGrid.SetControl(4, 0, this.TypeSelect);
            this.LayoutGrid.SetColumnSpan(4, 0, 5);
            this.LayoutGrid.SetControl(5, 0, this.ValueSevenLabel);
            this.LayoutGrid.SetControl(5, 1, this.ValueSeven);
            // ValueSeven spans columns 1 to 4, so it is wider than the inputs in rows 1 and 2,
            // which each take one column.
            this.LayoutGrid.SetColumnSpan(5, 1, 4);
            this.LayoutGrid.SetControl(6, 0, this.FormulaSelect);
            this.LayoutGrid.SetColumnSpan(6, 0, 2);
            // The formula list covers columns 0 and 1 of rows 6, 7 and 8. The button in row 8
            // therefore sits beside it, in columns 3 and 4.
            this.LayoutGrid.SetRowSpan(6, 0, 3);
            this.LayoutGrid.SetControl(8, 3, this.ApplyButton);
            this.LayoutGrid.SetColumnSpan(8, 3, 2);
            this.LayoutGrid.MinWidth = 300.0;
            // The ratios add up to 1.0 (0.19 + 0.3 + 0.02 + 0.19 + 0.3). Column 2 is a narrow gap
            // between the two label and input pairs of rows 1 and 2, and no control is placed in
            // it.
            this.LayoutGrid.WidthRatios[0] = 0.19;
            this.LayoutGrid.WidthRatios[1] = 0.3;
            this.LayoutGrid.WidthRatios[2] = 0.02;
            this.LayoutGrid.WidthRatios[3] = 0.19;
            this.LayoutGrid.WidthRatios[4] = 0.3;
            // Starts with row 5 not visible, to match TypeSelect index 0, whose handler also sets
            // it invisible. Rows 3 and 4 start visible and are first set by OnModeChanged.
            H.ControlHelper.SetRowVisible(this.LayoutGrid, 5, false);
        }

        /// <summary>
        /// The null check skips raising when no one has subscribed, which would otherwise throw a
        /// NullReferenceException when the event is invoked.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Packs the input Id and the integer from the focus handlers (12 on gaining focus, 0 on
        /// losing it) into a new ChangeArgs for each call. Nothing is raised when no handler is
        /// attached.
        /// </summary>
        private void OnParameterChanged(string name, int controlIndex)
        {
            if (this.ParameterChanged != null)
            {
                ParameterChangedHandler handler = this.ParameterChanged;
                ChangeArgs args = new ChangeArgs();
                args.SetId(name);
                args.SetValue(controlIndex);
                handler(args);
            }
        }

        /// <summary>
        /// The signature used by ParameterChanged. Handlers get only a ChangeArgs, not the sender,
        /// so they identify the input by the Id set in OnParameterChanged.
        /// </summary>
        public delegate void ParameterChangedHandler(ChangeArgs args);
    }
}

/*
 * Binds one favourite entry to a two-part grid: a frame with count, step and result rows above a
 * row of two checkboxes. A user edit flows through a value-changed or checked-changed handler,
 * which writes the control back into the entry, updates and saves the entry's collection, then
 * publishes a message on the shared bus. Bus messages return through OnMessage and only push
 * values or enablement into the controls. The updating and updatingStep flags tell these
 * code-driven pushes apart from user edits, and the focus and leave handlers raise the changed
 * event with the focused input's tag or an empty key.
 */
using System;
using System.Linq;
using A;
using a;
using App.Bindings;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using k;
using L;
using Resources;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using Formatter = a.Formatter;

namespace StairsFavorites
{
    /// <summary>
    /// Panel for count, step and result plus two option toggles. One updating flag mutes the count,
    /// result and toggle handlers while values are set in code.
    /// </summary>
    internal class StairsOptionsPanel : FavoriteControlBase
    {
        /// <summary>
        /// Built once in the constructor; CreateControl returns this same instance on every call.
        /// </summary>
        private readonly BaseControl content;
        /// <summary>
        /// Raised only by OnFocused and OnLeave, carrying the tag of the input that gained focus,
        /// or an empty key when focus leaves.
        /// </summary>
        private EventHandler<ChangeEventArgs> changed;
        /// <summary>
        /// Guards the count, result and both toggle handlers, but not the step handler, which
        /// checks updatingStep instead.
        /// </summary>
        private bool updating;
        private FavoriteEntry entry;
        private readonly EventBus eventBus;
        private readonly FavoriteContext context;
        /// <summary>
        /// Set only around the SetValue call in OnStepValue, so a step pushed from code or from the
        /// bus is not written back and saved.
        /// </summary>
        private bool updatingStep;
        private NumericParameterControl countControl;
        private IFormRow countRow;
        private NumericParameterControl resultControl;
        private IFormRow resultRow;
        private IFormRow stepRow;
        private NumericParameterControl stepControl;
        private ControlLabel stepLabel;
        private ToggleControl firstToggle;
        private ToggleControl secondToggle;
        /// <summary>
        /// Starts at -1, so the toggles are judged as having no row selected until SetSelectedIndex
        /// is called.
        /// </summary>
        private int selectedIndex = -1;

        public override BaseControl CreateControl() => content;

        /// <summary>
        /// Lock-free add: if another thread replaced the delegate between the read and the
        /// compare-exchange, the loop retries with the newer value.
        /// </summary>
        public override void AddChangedHandler(EventHandler<ChangeEventArgs> h)
        {
            EventHandler<ChangeEventArgs> handler2 = changed;
            EventHandler<ChangeEventArgs> handler;
            do
            {
                handler = handler2;
                var handler3 = (EventHandler<ChangeEventArgs>)Delegate.Combine(handler, h);
                handler2 = System.Threading.Interlocked.CompareExchange(ref changed, handler3, handler);
            } while (handler2 != handler);
        }

        /// <summary>
        /// Same retry loop using Delegate.Remove; removing a handler that was never added leaves
        /// the delegate as it was.
        /// </summary>
        public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> h)
        {
            EventHandler<ChangeEventArgs> handler2 = changed;
            EventHandler<ChangeEventArgs> handler;
            do
            {
                handler = handler2;
                var handler3 = (EventHandler<ChangeEventArgs>)Delegate.Remove(handler, h);
                handler2 = System.Threading.Interlocked.CompareExchange(ref changed, handler3, handler);
            } while (handler2 != handler);
        }

        /// <summary>
        /// The whole refresh runs with updating set, so none of the SetValue or SetChecked calls
        /// below writes back or republishes.
        /// </summary>
        public override void Apply()
        {
            updating = true;
            // The step push is covered by updatingStep inside OnStepValue, because the updating
            // flag set above does not mute OnStepValueChanged.
            this.OnStepValue(new StepParameterMessage(entry.StepParameter()));
            resultControl.SetValue(entry.ResultParameter());
            this.RefreshCount();
            // A new ToggleChangedMessage is passed only to reuse its handler: it re-reads both
            // options and re-evaluates availability.
            this.OnToggleChanged(new ToggleChangedMessage());
            // For a flagged entry, or one that does not allow editing, this disables the result
            // row, recalculates the entry and shows the recalculated result.
            this.UpdateResultRow();
            // With a flagged entry the result row is disabled again here and the entry is
            // recalculated a second time, once in UpdateResultRow and once in OnFlagChanged.
            this.OnFlagChanged(new FlagChangedMessage(entry.IsFlagged()));
            this.UpdateCountRowState();
            updating = false;
        }

        public void SetModel(FavoriteEntry entry)
        {
            // The controls are not rebuilt: Apply pushes the new entry's values into the controls
            // created for the first entry.
            this.entry = entry;
            this.Apply();
        }

        /// <summary>
        /// An index of -1 means no row is selected; ToggleRules decides what that permits.
        /// </summary>
        public void SetSelectedIndex(int index)
        {
            selectedIndex = index;
            this.UpdateToggleAvailability();
        }

        public StairsOptionsPanel(
            FavoriteEntry entry,
            EventBus eventBus,
            FavoriteContext context,
            FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource
            ) : base(favoriteSource)
        {
            // The entry must be set before BuildControl runs, because every row builder and both
            // toggle builders read it.
            this.entry = entry;
            this.eventBus = eventBus;
            this.context = context;
            this.content = BuildControl();
            // Subscribing after BuildControl means no bus message can reach the handlers before
            // the controls and rows exist.
            this.eventBus.Subscribe(this.OnMessage);
            // BuildControl already resets updating in TogglesControl; this line makes sure the
            // panel starts unmuted.
            updating = false;
        }

        private void OnStepValue(IChangeMessage message)
        {
            if (message is StepParameterMessage stepMessage)
            {
                updatingStep = true;
                stepControl.SetValue(stepMessage.Value());
                updatingStep = false;
            }
        }

        private void OnFavoriteChanged(IChangeMessage message)
        {
            if (message is FavoriteChangedMessage favoriteMessage)
            {
                // Uses the side carried by the message rather than entry.U(), so the row follows
                // the newly reported side.
                this.UpdateStepRow(favoriteMessage.Side());
            }
        }

        private GridControl BuildControl()
        {
            var parameters = this.ParametersFrame();
            var toggles = this.TogglesControl();
            var grid = new GridControl();
            // Two rows and one column: the parameters frame on top, the toggle row below.
            grid.SetDimensions(2, 1);
            grid.SetControl(0, 0, parameters);
            grid.SetControl(1, 0, toggles);
            return grid;
        }

        private FrameControl ParametersFrame()
        {
            var group = new FrameControl
            {
                Orientation = GroupControlOrientation.Vertical,
                HorizontalAlignment = HorizontalAlignment.Left,
                HeaderText = Labels.OptionsHeader(),
                AutoAddLabelColon = true
            };

            // The row count of 3 must match the count, step and result rows passed to AddRows.
            var table = new FormTable(new DefaultLayout(), LayoutConstants.ColumnCount, 3, LayoutConstants.Spacing);
            IFormRow[] rows = { this.CountRow(), this.StepRow(), this.ResultRow() };
            table.AddRows(rows);
            group.Children.Add(table.Build());
            return group;
        }

        private IFormRow CountRow()
        {
            var indent = new ControlLabel(StringTable.Text255());
            var label = new ControlLabel(Labels.Count());
            // A null unit leaves the count without a unit.
            countControl = new NumericParameterControl(entry.CountParameter(), (TFlex.Model.Units.Unit)null, StringTable.Text281());
            // Count is unitless and integral, so the spinner steps by 1.
            if (((IParameterInput)countControl).Input() is NumericInputControl input)
            {
                input.IsIntegral = true;
                input.IncrementStep = 1d;
            }
            countControl.AddValueChangedHandler(this.OnCountValueChanged);
            countControl.AddFocusHandler(this.OnFocused);
            countControl.AddLeaveHandler(this.OnLeave);
            countRow = new FormRow(new IControlItem[] { indent, label, countControl });
            return countRow;
        }

        private void OnCountValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (updating)
            {
                return;
            }

            // Reads the numeric input back into the count parameter. The collection is updated
            // before it is saved, and only then is CountChangedMessage published.
            Formatter.ApplyValue(entry.CountParameter(), ((IParameterInput)countControl).Input() as NumericInputControl);
            entry.Collection().Update();
            base.SaveToFavorite(entry.Collection());
            eventBus.Publish(this, new CountChangedMessage());
        }

        private void RefreshCount()
        {
            countControl.SetValue(entry.CountParameter());
            // Note that a refresh also updates the collection, even though nothing is saved here.
            entry.Collection().Update();
        }

        private IFormRow ResultRow()
        {
            var indent = new ControlLabel(StringTable.Text246());
            var label = new ControlLabel(Labels.ThirdParameter());
            // Unlike count and step, the result is shown in millimetres.
            resultControl = new NumericParameterControl(entry.ResultParameter(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text282());
            resultControl.AddValueChangedHandler(this.OnResultValueChanged);
            resultControl.AddFocusHandler(this.OnFocused);
            resultControl.AddLeaveHandler(this.OnLeave);
            resultRow = new FormRow(new IControlItem[] { indent, label, resultControl });
            return resultRow;
        }

        private void OnResultValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (updating)
            {
                return;
            }

            Formatter.ApplyValue(entry.ResultParameter(), ((IParameterInput)resultControl).Input() as NumericInputControl);
            entry.Collection().Update();
            // A new result value requires recalculating the entry; the third parameter is then
            // published so the parameters panel shows the derived value.
            context.Recalculate(entry);
            base.SaveToFavorite(entry.Collection());
            // StairsParametersPanel2 picks up this ItemSelectedEvent in OnThirdValue and shows it
            // under its own guard, so the third value is not saved again there.
            eventBus.Publish(this, new ItemSelectedEvent(entry.ThirdParameter()));
        }

        private void OnFocused(object sender, EventArgs e)
        {
            // A sender that is not a NumericParameterControl, or one with no input, gives a null
            // key rather than an empty one.
            var info = new ChangeInfo(((IParameterInput)(sender as NumericParameterControl))?.Input()?.Tag as string, Array.Empty<ChangeItem>());
            changed?.Invoke(this, new ChangeEventArgs(info));
        }

        private void OnLeave(object sender, EventArgs e)
        {
            // The empty key is raised first so listeners clear their focus context, and only then
            // is any pending input committed.
            var info = new ChangeInfo(string.Empty, Array.Empty<ChangeItem>());
            changed?.Invoke(this, new ChangeEventArgs(info));

            if ((sender as NumericParameterControl)?.GetNumericControl() is NumericInputControl input)
            {
                input.ApplyChanges();
            }
        }

        private IFormRow StepRow()
        {
            var indent = new ControlLabel(StringTable.Text283());
            stepLabel = new ControlLabel(Labels.Step());
            // The step has no unit, like the count.
            stepControl = new NumericParameterControl(entry.StepParameter(), (TFlex.Model.Units.Unit)null, StringTable.Text284());
            stepControl.AddValueChangedHandler(this.OnStepValueChanged);
            stepControl.AddFocusHandler(this.OnFocused);
            stepControl.AddLeaveHandler(this.OnLeave);
            stepRow = new FormRow(new IControlItem[] { indent, stepLabel, stepControl });
            // stepRow was assigned just above, so the null guard in UpdateStepRow passes and the
            // initial enablement follows the entry's side.
            this.UpdateStepRow(entry.U());
            return stepRow;
        }

        private void OnStepValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Only updatingStep is checked here, so during Apply the step push relies on
            // OnStepValue setting it.
            if (updatingStep)
            {
                return;
            }

            Formatter.ApplyValue(entry.StepParameter(), ((IParameterInput)stepControl).Input() as NumericInputControl);
            entry.Collection().Update();
            // The step edit is saved but, unlike count, result and toggles, nothing is published
            // on the bus.
            base.SaveToFavorite(entry.Collection());
        }

        private void UpdateStepRow(SideKind side)
        {
            // Skips calls that arrive before StepRow has built the row.
            if (stepRow == null)
            {
                return;
            }

            // Step only applies when a side is set; with no side the row is locked and relabelled.
            if (side == SideKind.None)
            {
                stepRow.Disable();
                stepLabel.SetText(Labels.StepUnavailable());
                return;
            }

            stepRow.Enable();
            stepLabel.SetText(Labels.Step());
        }

        private void UpdateCountRowState()
        {
            if (countRow == null)
            {
                return;
            }

            // A read-only collection always locks the count row, whatever the entry's other state.
            if (entry.Collection().IsReadOnly())
            {
                countRow.Disable();
                return;
            }

            countRow.Enable();
        }

        private BaseControl TogglesControl()
        {
            // Creating the toggles sets their check state, which would otherwise fire the handlers
            // and save; updating mutes them until both exist.
            updating = true;
            var first = this.CreateFirstToggle();
            var second = this.CreateSecondToggle();
            var grid = new GridControl();
            // One row and two columns: the first toggle on the left, the second on the right.
            grid.SetDimensions(1, 2);
            grid.SetControl(0, 0, first);
            grid.SetControl(0, 1, second);
            updating = false;
            // Availability is evaluated after both toggles exist, since it returns early if either
            // is null.
            this.UpdateToggleAvailability();
            return grid;
        }

        private ToggleControl CreateSecondToggle()
        {
            secondToggle = new ToggleControl { Text = Labels.SecondOption(), Type = ToggleControlType.CheckBox };
            secondToggle.CheckedChanged += this.OnSecondToggleChanged;
            // The handler is attached before the initial check state is set, which is why
            // TogglesControl sets updating around these calls.
            this.SetChecked(secondToggle, entry.SecondOption());
            return secondToggle;
        }

        private ToggleControl CreateFirstToggle()
        {
            firstToggle = new ToggleControl { Text = Labels.FirstOption(), Type = ToggleControlType.CheckBox };
            firstToggle.CheckedChanged += this.OnFirstToggleChanged;
            this.SetChecked(firstToggle, entry.FirstOption());
            return firstToggle;
        }

        private void OnFirstToggleChanged(object sender, CheckedChangedEventArgs e)
        {
            if (updating)
            {
                return;
            }

            // Only Checked maps to true; Unchecked and any other state store false.
            entry.SetFirstOption(e.Arg == CheckState.Checked);
            entry.Collection().Update();
            base.SaveToFavorite(entry.Collection());
            // Other subscribers on the bus re-read both options and re-evaluate availability when
            // they receive this message.
            eventBus.Publish(this, new ToggleChangedMessage());
        }

        private void OnSecondToggleChanged(object sender, CheckedChangedEventArgs e)
        {
            if (updating)
            {
                return;
            }

            entry.SetSecondOption(e.Arg == CheckState.Checked);
            entry.Collection().Update();
            base.SaveToFavorite(entry.Collection());
            eventBus.Publish(this, new ToggleChangedMessage());
        }

        private void SetChecked(ToggleControl toggle, bool value)
        {
            // The null check lets OnToggleChanged and OnRefresh run before the toggles exist.
            if (toggle != null)
            {
                toggle.CheckState = value ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        private void UpdateToggleAvailability()
        {
            if (firstToggle == null || secondToggle == null)
            {
                return;
            }

            var collection = entry.Collection();
            // Count enumerates the whole entry sequence each time availability is evaluated.
            int count = collection.Entries.Count();
            // Availability depends on each side's kind, the number of entries and the selected
            // index.
            firstToggle.IsEnabled = ToggleRules.CanEnableFirst(collection.FirstSide().Kind, count, selectedIndex);
            secondToggle.IsEnabled = ToggleRules.CanEnableSecond(collection.SecondSide().Kind, count, selectedIndex);
        }

        private void OnToggleChanged(IChangeMessage message)
        {
            if (message is ToggleChangedMessage)
            {
                // Both check states are re-read from the entry, so the toggles show the stored
                // options even if another panel changed them.
                this.SetChecked(firstToggle, entry.FirstOption());
                this.SetChecked(secondToggle, entry.SecondOption());
                this.UpdateToggleAvailability();
            }
        }

        private void OnMessage(object sender, MessageEventArgs e)
        {
            // A null args object passes null, and every handler type-checks its message, so a null
            // message is ignored by all of them.
            this.OnFavoriteChanged(e?.Message());
            this.OnStepValue(e?.Message());
            this.OnToggleChanged(e?.Message());
            this.OnRefresh(e?.Message());
            this.OnItemValues(e?.Message());
            this.OnFlagChanged(e?.Message());
            this.OnCollectionChanged(e?.Message());
        }

        private void OnRefresh(IChangeMessage message)
        {
            if (message is RefreshMessage)
            {
                // Handles RefreshMessage, which StairsParametersPanel2 publishes after each
                // parameter edit, with the same re-read and re-evaluation as a toggle change.
                this.SetChecked(firstToggle, entry.FirstOption());
                this.SetChecked(secondToggle, entry.SecondOption());
                this.UpdateToggleAvailability();
            }
        }

        private void OnItemValues(IChangeMessage message)
        {
            if (message is ItemValuesEvent valuesEvent)
            {
                // Displaying a result pushed by another panel must not trigger
                // OnResultValueChanged, which would recalculate and publish again.
                updating = true;
                // Sets the flag directly, outside Apply, because this push arrives from the bus,
                // where updating is otherwise false.
                resultControl.SetValue(valuesEvent.Value());
                updating = false;
            }
        }

        private void UpdateResultRow()
        {
            // Skips the update when called before ResultRow has built the row.
            if (resultRow != null)
            {
                // A result can be typed in only when editing is allowed and the entry is not
                // flagged; otherwise it is recalculated and shown read-only.
                if (entry.AllowsEditing() && !entry.IsFlagged())
                {
                    resultRow.Enable();
                    return;
                }

                resultRow.Disable();
                context.Recalculate(entry);
                // Inside Apply this SetValue runs with updating set, so showing the recalculated
                // result does not start another recalculation through OnResultValueChanged.
                resultControl.SetValue(entry.ResultParameter());
            }
        }

        private void OnFlagChanged(IChangeMessage message)
        {
            if (message is FlagChangedMessage flagMessage)
            {
                // A set flag always locks the result; clearing it unlocks the result only when
                // editing is allowed, and the entry is recalculated either way.
                if (flagMessage.Value())
                {
                    // A cleared flag on an entry that does not allow editing leaves the row in
                    // whatever state it already had.
                    resultRow.Disable();
                }
                else if (entry.AllowsEditing())
                {
                    resultRow.Enable();
                }

                context.Recalculate(entry);
            }
        }

        private void OnCollectionChanged(IChangeMessage message)
        {
            if (message is CollectionChangedMessage)
            {
                // Re-checks the collection's read-only state, so the count row locks or unlocks
                // when the collection changes.
                this.UpdateCountRowState();
            }
        }
    }
}

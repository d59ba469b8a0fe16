/*
 * Shows three millimetre parameters of one favorite entry in a framed three-row form and keeps
 * them in step with the entry and the shared event bus. An edit in a row writes the value into the
 * entry, updates and saves the collection and publishes a refresh. The third row also flags the
 * entry, recalculates it and publishes its results. Bus messages and Apply write values back into
 * the controls under the updating flags, and work out again which rows are enabled from access
 * level, side and flag. Focus and leave events reach subscribers through the changed event.
 */
using System;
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
    internal class StairsParametersPanel2 : FavoriteControlBase
    {
        /// <summary>
        /// Built once in the constructor and returned by every CreateControl call.
        /// </summary>
        private readonly BaseControl content;
        private EventHandler<ChangeEventArgs> changed;
        /// <summary>
        /// Replaced by SetModel; the handlers read parameters through this field, so edits made
        /// after a swap go to the new entry.
        /// </summary>
        private FavoriteEntry entry;
        private readonly EventBus eventBus;
        private readonly FavoriteContext context;
        private NumericParameterControl secondControl;
        private NumericParameterControl firstControl;
        private NumericParameterControl thirdControl;
        private IFormRow firstRow;
        private IFormRow secondRow;
        private ControlLabel secondLabel;
        private IFormRow thirdRow;
        private ControlLabel thirdLabel;
        /// <summary>
        /// Each updating flag is set only while code writes a value into the matching control, so
        /// that row's value-changed handler ignores the write instead of saving it and publishing
        /// again.
        /// </summary>
        private bool updatingSecond;
        private bool updatingFirst;
        private bool updatingThird;

        public StairsParametersPanel2(
            FavoriteEntry entry,
            FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource,
            EventBus eventBus,
            FavoriteContext context
            ) : base(favoriteSource)
        {
            this.entry = entry;
            this.eventBus = eventBus;
            this.context = context;
            // The row builders read entry and wire handlers, so BuildControl runs after the fields
            // are set; subscribing afterwards means no bus message reaches OnMessage before all
            // three rows exist.
            this.content = BuildControl();
            this.eventBus.Subscribe(this.OnMessage);
        }

        public override BaseControl CreateControl() => content;

        public override void AddChangedHandler(EventHandler<ChangeEventArgs> h)
        {
            // Compare-exchange retry loop: swap in the combined delegate only if the field still
            // holds the value read, otherwise retry with the newer one.
            EventHandler<ChangeEventArgs> handler2 = changed;
            EventHandler<ChangeEventArgs> handler;
            do
            {
                handler = handler2;
                var handler3 = (EventHandler<ChangeEventArgs>)Delegate.Combine(handler, h);
                handler2 = System.Threading.Interlocked.CompareExchange(ref changed, handler3, handler);
            } while (handler2 != handler);
        }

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

        public override void Apply()
        {
            // Syncs everything again from the current entry: row states from its level, side and
            // flag, then the second and third values written under their guards so nothing is
            // saved or published, then the first value, and last the first row's state from the
            // collection's read-only state.
            this.UpdateRows(entry.Level(), entry.U(), entry.IsFlagged());
            // Wraps the values in the message types the bus delivers, so the bus handlers perform
            // the guarded writes.
            this.OnSecondValue(new ParameterValueMessage(entry.SecondParameter()));
            this.OnThirdValue(new ItemSelectedEvent(entry.ThirdParameter()));
            this.RefreshFirstValue();
            this.UpdateFirstRowState();
        }

        public void SetModel(FavoriteEntry entry)
        {
            this.entry = entry;
            this.Apply();
        }

        private FrameControl BuildControl()
        {
            var group = new FrameControl
            {
                Orientation = GroupControlOrientation.Vertical,
                HorizontalAlignment = HorizontalAlignment.Left,
                HeaderText = Labels.ParametersHeader(),
                AutoAddLabelColon = true
            };

            var table = new FormTable(new DefaultLayout(), LayoutConstants.ColumnCount, 3, LayoutConstants.Spacing);
            // The array initializer runs left to right, so the second row is built while thirdRow
            // is still null and its UpdateRows call returns at once; only the call from
            // ThirdParameterRow, with every row present, sets the initial states.
            IFormRow[] rows = { this.FirstParameterRow(), this.SecondParameterRow(), this.ThirdParameterRow() };
            table.AddRows(rows);
            group.Children.Add(table.Build());
            return group;
        }

        private IFormRow FirstParameterRow()
        {
            var indent = new ControlLabel(StringTable.Text276());
            var label = new ControlLabel(Labels.FirstParameter());
            firstControl = new NumericParameterControl(entry.FirstParameter(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text277());
            firstControl.AddValueChangedHandler(this.OnFirstValueChanged);
            firstControl.AddFocusHandler(this.OnFocused);
            firstControl.AddLeaveHandler(this.OnLeave);
            firstRow = new FormRow(new IControlItem[] { indent, label, firstControl });
            return firstRow;
        }

        private void OnFirstValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Set by RefreshFirstValue while it writes the entry's value into the control; without
            // this check that write would be saved and published again.
            if (updatingFirst)
            {
                return;
            }

            // Copies the control's value into the entry parameter, then updates the collection,
            // saves it into the favorite and publishes a refresh for other listeners.
            Formatter.ApplyValue(entry.FirstParameter(), ((IParameterInput)firstControl).Input() as NumericInputControl);
            entry.Collection().Update();
            base.SaveToFavorite(entry.Collection());
            eventBus.Publish(this, new RefreshMessage());
        }

        private IFormRow SecondParameterRow()
        {
            var indent = new ControlLabel(StringTable.Text278());
            secondLabel = new ControlLabel(Labels.SecondParameter());
            secondControl = new NumericParameterControl(entry.SecondParameter(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text279());
            secondControl.AddValueChangedHandler(this.OnSecondValueChanged);
            secondControl.AddFocusHandler(this.OnFocused);
            secondControl.AddLeaveHandler(this.OnLeave);
            secondRow = new FormRow(new IControlItem[] { indent, secondLabel, secondControl });
            // During construction thirdRow is still null here, so this call changes nothing.
            this.UpdateRows(entry.Level(), entry.U(), entry.IsFlagged());
            return secondRow;
        }

        private void OnSecondValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (updatingSecond)
            {
                return;
            }

            Formatter.ApplyValue(entry.SecondParameter(), ((IParameterInput)secondControl).Input() as NumericInputControl);
            entry.Collection().Update();
            base.SaveToFavorite(entry.Collection());
            eventBus.Publish(this, new RefreshMessage());
        }

        private IFormRow ThirdParameterRow()
        {
            var indent = new ControlLabel(StringTable.Text273());
            thirdLabel = new ControlLabel(Labels.ThirdParameter());
            thirdControl = new NumericParameterControl(entry.ThirdParameter(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text280());
            thirdControl.AddValueChangedHandler(this.OnThirdValueChanged);
            thirdControl.AddFocusHandler(this.OnFocused);
            thirdControl.AddLeaveHandler(this.OnLeave);
            thirdRow = new FormRow(new IControlItem[] { indent, thirdLabel, thirdControl });
            // Second and third rows both exist now, so this call applies the entry's level, side
            // and flag to them.
            this.UpdateRows(entry.Level(), entry.U(), entry.IsFlagged());
            return thirdRow;
        }

        private void OnThirdValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (updatingThird)
            {
                return;
            }

            // Unlike the other rows, the third value also marks the entry flagged and recalculates
            // it before saving. The ItemValuesEvent therefore carries the recalculated result
            // parameter and four results, and the refresh is published last.
            Formatter.ApplyValue(entry.ThirdParameter(), ((IParameterInput)thirdControl).Input() as NumericInputControl);
            entry.Collection().Update();
            entry.SetFlagged(true);
            context.Recalculate(entry);
            base.SaveToFavorite(entry.Collection());
            eventBus.Publish(this, new ItemValuesEvent(entry.ResultParameter(), entry.FirstResult(), entry.SecondResult(), entry.ThirdResult(), entry.FourthResult()));
            eventBus.Publish(this, new RefreshMessage());
        }

        private void OnLeave(object sender, EventArgs e)
        {
            // Leaving a field raises the changed event with an empty key and no items, then
            // commits the field's pending input if its numeric control is a NumericInputControl.
            var info = new ChangeInfo(string.Empty, Array.Empty<ChangeItem>());
            changed?.Invoke(this, new ChangeEventArgs(info));

            if ((sender as NumericParameterControl)?.GetNumericControl() is NumericInputControl input)
            {
                input.ApplyChanges();
            }
        }

        private void OnFocused(object sender, EventArgs e)
        {
            // The key is the input's Tag when that is a string; a null sender, a missing input or
            // a non-string tag gives null.
            var info = new ChangeInfo(((IParameterInput)(sender as NumericParameterControl))?.Input()?.Tag as string, Array.Empty<ChangeItem>());
            changed?.Invoke(this, new ChangeEventArgs(info));
        }

        private void OnFavoriteChanged(IChangeMessage message)
        {
            if (message is FavoriteChangedMessage favoriteMessage)
            {
                // The side comes from the message, while level and flag are read from the entry.
                this.UpdateRows(entry.Level(), favoriteMessage.Side(), entry.IsFlagged());
            }
        }

        private void OnFlagChanged(IChangeMessage message)
        {
            if (message is FlagChangedMessage flagMessage)
            {
                this.UpdateRows(entry.Level(), entry.U(), flagMessage.Value());
            }
        }

        /// <summary>
        /// Enables the second row with its normal label only when there is no side and the entry is
        /// at Standard level. Any other side at Standard disables it with the by-side label, and at
        /// other levels the row stays as UpdateRows left it. The check uses the entry's own level,
        /// not the level passed to UpdateRows.
        /// </summary>
        private void UpdateSecondRowBySide(SideKind side)
        {
            if (secondRow == null)
            {
                return;
            }

            if (side == SideKind.None && entry.Level() == AccessLevel.Standard)
            {
                secondRow.Enable();
                secondLabel.SetText(Labels.SecondParameter());
                return;
            }

            if (entry.Level() == AccessLevel.Standard)
            {
                secondRow.Disable();
                secondLabel.SetText(Labels.SecondParameterBySide());
            }
        }

        /// <summary>
        /// Same pattern for the third row with the flag: a true flag at Standard enables it with
        /// the normal label, a false flag at Standard disables it with the by-flag label, and other
        /// levels leave it alone.
        /// </summary>
        private void UpdateThirdRowByFlag(bool flag)
        {
            if (thirdRow == null)
            {
                return;
            }

            if (flag && entry.Level() == AccessLevel.Standard)
            {
                thirdRow.Enable();
                thirdLabel.SetText(Labels.ThirdParameter());
                return;
            }

            if (entry.Level() == AccessLevel.Standard)
            {
                thirdRow.Disable();
                thirdLabel.SetText(Labels.ThirdParameterByFlag());
            }
        }

        /// <summary>
        /// Rules run in sequence, and each step may override the one before: base state from level,
        /// then the level and AllowsEditing check on the third row, then side on the second, then
        /// flag on the third. Example: Standard, no side, flag false ends with the second row
        /// enabled and the third disabled with the by-flag label. A true flag at Standard enables
        /// the third row even when AllowsEditing has just disabled it.
        /// </summary>
        private void UpdateRows(AccessLevel level, SideKind side, bool flag)
        {
            // Until construction reaches the third row, nothing is changed.
            if (secondRow == null || thirdRow == null)
            {
                return;
            }

            if (level == AccessLevel.ReadOnly)
            {
                secondRow.Disable();
                secondLabel.SetText(Labels.SecondParameterReadOnly());
                thirdRow.Disable();
                thirdLabel.SetText(Labels.ThirdParameterReadOnly());
            }
            else
            {
                secondRow.Enable();
                secondLabel.SetText(Labels.SecondParameter());
                thirdRow.Enable();
                thirdLabel.SetText(Labels.ThirdParameter());
            }

            this.UpdateThirdRowByLevel(level);
            this.UpdateSecondRowBySide(side);
            this.UpdateThirdRowByFlag(flag);
        }

        private void UpdateThirdRowByLevel(AccessLevel level)
        {
            // Changes only the enabled state, not the label set just before.
            if (entry.AllowsEditing() && level == AccessLevel.Standard)
            {
                thirdRow.Enable();
                return;
            }

            thirdRow.Disable();
        }

        private void OnSecondValue(IChangeMessage message)
        {
            if (message is ParameterValueMessage valueMessage && secondControl != null)
            {
                // Guards the write so OnSecondValueChanged ignores it if SetValue raises the
                // value-changed event.
                updatingSecond = true;
                secondControl.SetValue(valueMessage.Value());
                updatingSecond = false;
            }
        }

        private void RefreshFirstValue()
        {
            if (firstControl != null)
            {
                updatingFirst = true;
                firstControl.SetValue(entry.FirstParameter());
                updatingFirst = false;
            }
        }

        private void OnThirdValue(IChangeMessage message)
        {
            if (message is ItemSelectedEvent selectedEvent && thirdControl != null)
            {
                updatingThird = true;
                thirdControl.SetValue(selectedEvent.Value());
                updatingThird = false;
            }
        }

        private void UpdateFirstRowState()
        {
            if (firstRow == null)
            {
                return;
            }

            // A read-only collection disables the first row whatever the access level; otherwise
            // the row is enabled.
            if (entry.Collection().IsReadOnly())
            {
                firstRow.Disable();
                return;
            }

            firstRow.Enable();
        }

        private void OnCollectionChanged(IChangeMessage message)
        {
            if (message is CollectionChangedMessage)
            {
                this.UpdateFirstRowState();
            }
        }

        private void OnMessage(object sender, MessageEventArgs e)
        {
            // Every message passes through all six handlers; each acts only on its own message
            // type, and a null event or message matches none of them.
            this.OnFavoriteSelected(e?.Message());
            this.OnFavoriteChanged(e?.Message());
            this.OnFlagChanged(e?.Message());
            this.OnSecondValue(e?.Message());
            this.OnThirdValue(e?.Message());
            this.OnCollectionChanged(e?.Message());
        }

        private void OnFavoriteSelected(IChangeMessage message)
        {
            if (message is FavoriteSelectedMessage selectedMessage)
            {
                // The level comes from the message here, but the side and flag steps inside
                // UpdateRows still check the entry's own level.
                this.UpdateRows(selectedMessage.Level(), entry.U(), entry.IsFlagged());
            }
        }
    }
}

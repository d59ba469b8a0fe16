/*
 * Edits a LinearBoltArray through a parameter panel. Model values flow into the combos, toggles
 * and ParameterBinding controls through IsLocked, PrefixLabel and SyncSelections, and user edits
 * flow back into the model through the On...Changed handlers. Every handler first checks
 * IsRefreshing, so control updates made during a refresh do not write back into the model. Row 0
 * of model.B() acts as a summary row: an edit made on row 0 is copied to every other row, and
 * UpdateSummaryRow rebuilds row 0 from rows 1 to k(). Outside listeners learn of changes through
 * seven events, whose handlers are added and removed with compare-and-swap loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BoltEnums;
using BoltLayouts;
using BoltOptions;
using BoltVariables;
using WELBETOR.RalreRio.Presentation.Controls.Contracts;
using ParameterDialogs.Labels;
using BoltData = Sessions.OperationLink;
using ParameterDialogs.Layout;
using ParameterDialogs.Localization;
using ParameterModel;
using TFlex.Dialogs;
using TFlex.Model;
using UnitConverter = ParameterModel.UnitConverter;

namespace ParameterDialogs
{
	public class ParameterEditor : ParameterPanel
	{
		/// <summary>
		/// Item last given to LoadItem or SetCurrentItem. It is returned by the parameterless
		/// IsInitialized() and reloaded when the third toggle is switched on.
		/// </summary>
		private BoltData currentItem;

		/// <summary>
		/// Array that every handler reads and writes. SetModel only replaces the reference and does
		/// not refresh any control by itself.
		/// </summary>
		private LinearBoltArray model;

		/// <summary>
		/// Raised through OnEnabledChanged after most combo, toggle and count edits, on commit
		/// requests from bindings, and from LoadItem and IsInitialized(false).
		/// </summary>
		private EventHandler enabledChanged;

		/// <summary>
		/// Raised when a binding is entered or left, after the ViewSettings text has been updated.
		/// </summary>
		private EventHandler refreshed;

		/// <summary>
		/// Raised when ExtraBinding1, 2 or 3 is selected or deselected, after the drawing style in
		/// ViewSettings has been switched.
		/// </summary>
		private EventHandler modelUpdated;

		/// <summary>
		/// Raised by ExtraBinding3's apply request and at the end of LoadItem.
		/// </summary>
		private EventHandler applied;

		/// <summary>
		/// Raised only at the end of OnThirdToggleChanged.
		/// </summary>
		private EventHandler stateChanged;

		/// <summary>
		/// Raised only when OnAltValueComboChanged switches the edited row.
		/// </summary>
		private EventHandler itemSelected;

		private EventHandler<bool> toggleChanged;

		/// <summary>
		/// Hides a base member of the same name with new. Returns currentItem, which stays null
		/// until LoadItem or SetCurrentItem assigns it.
		/// </summary>
		public new BoltData IsInitialized()
		{
			return currentItem;
		}

		public void SetCurrentItem(BoltData item)
		{
			currentItem = item;
		}

		/// <summary>
		/// Hides a base member with new and returns the edited array. UpdateVisibility reads the
		/// kind through it.
		/// </summary>
		public new LinearBoltArray ActiveIndex()
		{
			return model;
		}

		public void SetModel(LinearBoltArray value)
		{
			model = value;
		}

		/// <summary>
		/// Takes a snapshot of the delegate, combines the handler into it, and publishes the result
		/// only if the field still holds the snapshot. If another thread changed the field in
		/// between, the loop retries on the newer value, so concurrent adds and removes are not
		/// lost. Combining a null handler leaves the list unchanged.
		/// </summary>
		public void AddEnabledChanged(EventHandler handler)
		{
			EventHandler eventHandler = enabledChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref enabledChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same compare-and-swap loop, using Delegate.Remove. Removing a handler that is not in the
		/// list leaves the list unchanged, and removing the last handler leaves the field null.
		/// </summary>
		public void RemoveEnabledChanged(EventHandler handler)
		{
			EventHandler eventHandler = enabledChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref enabledChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same compare-and-swap add loop as AddEnabledChanged, applied to refreshed.
		/// </summary>
		public void AddRefreshed(EventHandler handler)
		{
			EventHandler eventHandler = refreshed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref refreshed, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap removal from refreshed.
		/// </summary>
		public void RemoveRefreshed(EventHandler handler)
		{
			EventHandler eventHandler = refreshed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref refreshed, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap add for modelUpdated.
		/// </summary>
		public void AddModelUpdated(EventHandler handler)
		{
			EventHandler eventHandler = modelUpdated;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref modelUpdated, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap removal from modelUpdated.
		/// </summary>
		public void RemoveModelUpdated(EventHandler handler)
		{
			EventHandler eventHandler = modelUpdated;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref modelUpdated, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap add for applied.
		/// </summary>
		public void AddApplied(EventHandler handler)
		{
			EventHandler eventHandler = applied;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref applied, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap removal from applied.
		/// </summary>
		public void RemoveApplied(EventHandler handler)
		{
			EventHandler eventHandler = applied;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref applied, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap add for stateChanged.
		/// </summary>
		public void AddStateChanged(EventHandler handler)
		{
			EventHandler eventHandler = stateChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref stateChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap removal from stateChanged.
		/// </summary>
		public void RemoveStateChanged(EventHandler handler)
		{
			EventHandler eventHandler = stateChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref stateChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap add for itemSelected.
		/// </summary>
		public void AddItemSelected(EventHandler handler)
		{
			EventHandler eventHandler = itemSelected;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref itemSelected, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap removal from itemSelected.
		/// </summary>
		public void RemoveItemSelected(EventHandler handler)
		{
			EventHandler eventHandler = itemSelected;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref itemSelected, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap add for the generic bool-carrying event.
		/// </summary>
		public void AddToggleChanged(EventHandler<bool> handler)
		{
			EventHandler<bool> eventHandler = toggleChanged;
			EventHandler<bool> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<bool> value = (EventHandler<bool>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref toggleChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Forwards to AddToggleChanged, so the two subscribe to the same event.
		/// </summary>
		public void A(EventHandler<bool> handler)
		{
			AddToggleChanged(handler);
		}

		/// <summary>
		/// Compare-and-swap removal from toggleChanged.
		/// </summary>
		public void RemoveToggleChanged(EventHandler<bool> handler)
		{
			EventHandler<bool> eventHandler = toggleChanged;
			EventHandler<bool> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<bool> value = (EventHandler<bool>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref toggleChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// The four control lists must exist before Construct runs, because UpdateVisibility
		/// iterates them. The model and settings are stored first because IsLocked and PrefixLabel
		/// read the model during construction.
		/// </summary>
		public ParameterEditor(LinearBoltArray model, ArrayTypeInfo settings)
		{
			ViewMode2 = ArrangementKind.Linear;
			AllControls = new List<BaseControl>();
			SecondaryControls = new List<BaseControl>();
			PrimaryControls = new List<BaseControl>();
			GridRootControls = new List<BaseControl>();
			base.IsInitialized = false;
			this.model = model;
			ViewSettings = settings;
			Construct();
		}

		/// <summary>
		/// Same setup as the other constructor, but with a new empty array and settings. ViewMode2
		/// is left untouched here.
		/// </summary>
		public ParameterEditor()
		{
			AllControls = new List<BaseControl>();
			SecondaryControls = new List<BaseControl>();
			PrimaryControls = new List<BaseControl>();
			GridRootControls = new List<BaseControl>();
			base.IsInitialized = false;
			model = new LinearBoltArray();
			ViewSettings = new ArrayTypeInfo();
			Construct();
		}

		/// <summary>
		/// Controls are built, filled with items (IsLocked), given model values (PrefixLabel) and
		/// laid out (ValueCombo) before SubscribeEvents runs. Filling them this way therefore never
		/// reaches the handlers that write into the model.
		/// </summary>
		private void InitializeEditor()
		{
			InitializeControls();
			IsLocked();
			PrefixLabel();
			ValueCombo();
			SubscribeEvents();
		}

		/// <summary>
		/// Loads the item lists of every combo from ComboItemFactory and reloads and rebuilds items
		/// for the current kind, then selects model values through SyncSelections. IsRefreshing is
		/// saved and restored rather than reset, so a nested call keeps the caller's state.
		/// </summary>
		public new void IsLocked()
		{
			bool caY = IsRefreshing;
			IsRefreshing = true;
			CustomComboBoxItemContract[] items = ComboItemFactory.GetMainItems(false);
			SetModeItems(items);
			base.ReloadItems(Converters.A(model.GetKind().A()));
			base.RebuildItems(Converters.A(model.GetKind().A()));
			CustomComboBoxItemContract[] items2 = ComboItemFactory.GetDefaultItems();
			SetAltValueItems(items2);
			CustomComboBoxItemContract[] items3 = ComboItemFactory.GetTypeItems();
			SetScaleItems(items3);
			CustomComboBoxItemContract[] items4 = ComboItemFactory.GetSecondaryTypeItems();
			SetAltScaleItems(items4);
			SyncSelections();
			IsRefreshing = caY;
		}

		/// <summary>
		/// Selects the AltScaleCombo index given by converting the edited row's c(). IsRefreshing2
		/// is saved and restored around the selection.
		/// </summary>
		private void SyncAltScaleSelection()
		{
			bool refreshing = IsRefreshing2;
			IsRefreshing2 = true;
			int num = (int)Converters.a(model.B()[model.GetEditedRow()].c());
			base.AltScaleCombo.A(num);
			IsRefreshing2 = refreshing;
		}

		/// <summary>
		/// Same as SyncAltScaleSelection, but uses the edited row's C() and ScaleCombo.
		/// </summary>
		private void SyncScaleSelection()
		{
			bool refreshing = IsRefreshing2;
			IsRefreshing2 = true;
			int num = (int)Converters.a(model.B()[model.GetEditedRow()].C());
			base.ScaleCombo.A(num);
			IsRefreshing2 = refreshing;
		}

		/// <summary>
		/// The AltValueCombo index equals the edited row number. This matches the items built in
		/// PrefixLabel, where item i carries value i.
		/// </summary>
		private void SyncAltValueSelection()
		{
			bool refreshing = IsRefreshing2;
			IsRefreshing2 = true;
			int index = model.GetEditedRow();
			base.AltValueCombo.A(index);
			IsRefreshing2 = refreshing;
		}

		/// <summary>
		/// The ModeCombo index is the integer value of the array's kind code.
		/// </summary>
		private void SyncModeSelection()
		{
			bool refreshing = IsRefreshing2;
			IsRefreshing2 = true;
			int num = (int)model.GetKind().A();
			base.ModeCombo.A(num);
			IsRefreshing2 = refreshing;
		}

		/// <summary>
		/// Central model-to-controls refresh. For each per-row parameter, a binding shows the
		/// edited row's value when the edited row is not 0, or when row 0 is flagged as shared by
		/// all rows. When row 0 is edited and the rows differ, the binding gets null and true, plus
		/// CommandActions.by(). Example: if rows 1 to 3 have diameters 10, 10 and 12,
		/// UpdateSummaryRow clears row 0's same-diameter flag, so editing row 0 takes the null
		/// branch for ExtraBinding3.
		/// </summary>
		public new void PrefixLabel()
		{
			bool caY = IsRefreshing;
			IsRefreshing = true;
			SyncSelections();
			if (model.B()[model.GetEditedRow()].IsSameAxisDistance() || model.GetEditedRow() != 0)
			{
				ExtraBinding1.A(false);
				Parameter value = model.B()[model.GetEditedRow()].GetAxisDistance();
				ExtraBinding1.A(value);
			}
			else
			{
				ExtraBinding1.A((Parameter)null);
				ExtraBinding1.A(true);
				ExtraBinding1.A(CommandActions.by());
			}
			// Same shared-or-not rule, applied to the opening value.
			if (model.B()[model.GetEditedRow()].IsSameOpening() || model.GetEditedRow() != 0)
			{
				ExtraBinding2.A(false);
				Parameter value2 = model.B()[model.GetEditedRow()].GetOpening();
				ExtraBinding2.A(value2);
			}
			else
			{
				ExtraBinding2.A((Parameter)null);
				ExtraBinding2.A(true);
				ExtraBinding2.A(CommandActions.by());
			}
			// Same rule, applied to the diameter.
			if (model.B()[model.GetEditedRow()].IsSameDiameter() || model.GetEditedRow() != 0)
			{
				ExtraBinding3.A(false);
				Parameter value3 = model.B()[model.GetEditedRow()].GetDiameter();
				ExtraBinding3.A(value3);
			}
			else
			{
				ExtraBinding3.A((Parameter)null);
				ExtraBinding3.A(true);
				ExtraBinding3.A(CommandActions.by());
			}
			// Same rule, applied to OffsetX. The binding receives the numeric Value cast to
			// Parameter.
			if (model.B()[model.GetEditedRow()].IsSameOffsetX() || model.GetEditedRow() != 0)
			{
				TrailingBinding1.A(false);
				double value4 = model.B()[model.GetEditedRow()].GetOffsetX().Value;
				TrailingBinding1.A((Parameter)value4);
			}
			else
			{
				TrailingBinding1.A((Parameter)null);
				TrailingBinding1.A(true);
				TrailingBinding1.A(CommandActions.by());
			}
			// Same rule, applied to OffsetY.
			if (model.B()[model.GetEditedRow()].IsSameOffsetY() || model.GetEditedRow() != 0)
			{
				TrailingBinding2.A(false);
				Parameter value5 = model.B()[model.GetEditedRow()].GetOffsetY();
				TrailingBinding2.A(value5);
			}
			else
			{
				TrailingBinding2.A((Parameter)null);
				TrailingBinding2.A(true);
				TrailingBinding2.A(CommandActions.by());
			}
			// Circle diameter and rotation belong to the whole array, not to a row, so they are
			// bound without the row-0 check.
			ExtraBinding4.A((Parameter)model.GetCircleDiameter().Value);
			ExtraBinding5.A(model.GetRotation());
			// The index returned by each binding's ControlTag a() picks its entry in the
			// horizontal distances. The right bindings use the vertical distances in the same way.
			foreach (ParameterBinding item in LeftBindings)
			{
				Parameter value6 = model.GetHorizontalDistances()[((ControlTag)item.H()).a()];
				item.A(value6);
			}
			foreach (ParameterBinding item2 in RightBindings)
			{
				Parameter value7 = model.GetVerticalDistances()[((ControlTag)item2.H()).a()];
				item2.A(value7);
			}
			// Three-way mapping from CheckMode: On becomes Checked, Off becomes Unchecked, and any
			// other value becomes Indeterminate.
			if (model.GetHorizontalIdentical() == CheckMode.On)
			{
				base.FirstToggle.CheckState = CheckState.Checked;
			}
			else if (model.GetHorizontalIdentical() == CheckMode.Off)
			{
				base.FirstToggle.CheckState = CheckState.Unchecked;
			}
			else
			{
				base.FirstToggle.CheckState = CheckState.Indeterminate;
			}
			if (model.GetVerticalIdentical() == CheckMode.On)
			{
				base.SecondToggle.CheckState = CheckState.Checked;
			}
			else if (model.GetVerticalIdentical() == CheckMode.Off)
			{
				base.SecondToggle.CheckState = CheckState.Unchecked;
			}
			else
			{
				base.SecondToggle.CheckState = CheckState.Indeterminate;
			}
			// The third toggle has only two states, taken from GetKeepThreaded.
			if (model.GetKeepThreaded())
			{
				base.ThirdToggle.CheckState = CheckState.Checked;
			}
			else
			{
				base.ThirdToggle.CheckState = CheckState.Unchecked;
			}
			// When row 0 is edited and the shapes differ, the selection is cleared to -1.
			// OnScaleComboChanged returns early on -1, so the cleared combo does not overwrite any
			// row.
			if (model.B()[model.GetEditedRow()].IsSameShape() || model.GetEditedRow() != 0)
			{
				SyncScaleSelection();
			}
			else
			{
				base.ScaleCombo.A().SelectedIndex = -1;
			}
			if (model.B()[model.GetEditedRow()].IsSameCircularKind() || model.GetEditedRow() != 0)
			{
				SyncAltScaleSelection();
			}
			else
			{
				base.AltScaleCombo.A().SelectedIndex = -1;
			}
			// Resizes AltValueCombo to k()+1 entries, one per row including row 0. Example: with 3
			// items and k() = 4, items 3 and 4 are appended with values 3 and 4. With 7 items and
			// k() = 4, RemoveRange(5, 7 - 4 - 1) removes the last 2.
			if (base.AltValueCombo.A().Items.Count() < model.k() + 1)
			{
				List<CustomComboBoxItemContract> list = new List<CustomComboBoxItemContract>();
				for (int i = base.AltValueCombo.A().Items.Count(); i < model.k() + 1; i++)
				{
					list.Add(new CustomComboBoxItemContract(CommandActions.QF() + StringTable.GetString125() + i, i));
				}
				IEnumerable<CustomComboBoxItemContract> items = base.AltValueCombo.A().Items.Concat(list);
				SetAltValueItems(items.ToArray());
			}
			else if (base.AltValueCombo.A().Items.Count() > model.k() + 1)
			{
				List<CustomComboBoxItemContract> list2 = base.AltValueCombo.A().Items.ToList();
				list2.RemoveRange(model.k() + 1, base.AltValueCombo.A().Items.Count() - model.k() - 1);
				base.AltValueCombo.A().A(list2);
			}
			// Control states and visibility are refreshed after all values are set, then the
			// caller's IsRefreshing is restored.
			UpdateControlStates();
			UpdateVisibility();
			IsRefreshing = caY;
		}

		/// <summary>
		/// Items are rebuilt for the current kind before the counts are selected, and reloaded
		/// before the value is selected. SyncCountSelections can write counts back into the model
		/// when a combo cannot show the model's value.
		/// </summary>
		private void SyncSelections()
		{
			bool caY = IsRefreshing;
			IsRefreshing = true;
			SyncAltValueSelection();
			base.RebuildItems(Converters.A(model.GetKind().A()));
			SyncCountSelections();
			base.ReloadItems(Converters.A(model.GetKind().A()));
			SyncValueSelection();
			SyncModeSelection();
			SyncScaleSelection();
			SyncAltScaleSelection();
			IsRefreshing = caY;
		}

		/// <summary>
		/// Selects by the integer value of the side kind. If no item matches and the index stays
		/// -1, it falls back to the first item. It does not set IsRefreshing itself; SyncSelections
		/// does that around it.
		/// </summary>
		private void SyncValueSelection()
		{
			SideKind value = Converters.A(model.d().A());
			base.ValueCombo.A((int)value);
			if (base.ValueCombo.A().SelectedIndex == -1)
			{
				base.ValueCombo.a(0);
			}
		}

		/// <summary>
		/// Registers every handler once. ExtraBinding3 gets both OnCommitRequested and
		/// OnApplyRequested, so committing it raises enabledChanged and applied. Only ExtraBinding1
		/// to 3 get the select and deselect handlers that switch the drawing style.
		/// </summary>
		private void SubscribeEvents()
		{
			base.ModeCombo.A().A(new EventHandler(OnModeComboChanged));
			base.LeftCountCombo.A().A(new EventHandler(OnLeftCountComboChanged));
			base.RightCountCombo.A().A(new EventHandler(OnRightCountComboChanged));
			base.LeftChoiceCombo.A().A(new EventHandler(OnLeftChoiceComboChanged));
			base.ValueCombo.A().A(new EventHandler(OnValueComboChanged));
			base.ScaleCombo.A().A(new EventHandler(OnScaleComboChanged));
			base.AltScaleCombo.A().A(new EventHandler(OnAltScaleComboChanged));
			base.AltValueCombo.A().A(new EventHandler(OnAltValueComboChanged));
			base.FirstToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(OnFirstToggleChanged);
			base.SecondToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(OnSecondToggleChanged);
			base.ThirdToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(OnThirdToggleChanged);
			ExtraBinding1.A(new EventHandler(OnBindingSelected));
			ExtraBinding1.B(new EventHandler(OnBindingDeselected));
			ExtraBinding1.C(new EventHandler(OnCommitRequested));
			ExtraBinding2.A(new EventHandler(OnBindingSelected));
			ExtraBinding2.B(new EventHandler(OnBindingDeselected));
			ExtraBinding2.C(new EventHandler(OnCommitRequested));
			ExtraBinding3.A(new EventHandler(OnBindingSelected));
			ExtraBinding3.B(new EventHandler(OnBindingDeselected));
			ExtraBinding3.C(new EventHandler(OnCommitRequested));
			ExtraBinding1.A(new EventHandler<ValueChangedEventArgs>(OnExtra1Changed));
			ExtraBinding2.A(new EventHandler<ValueChangedEventArgs>(OnExtra2Changed));
			ExtraBinding3.A(new EventHandler<ValueChangedEventArgs>(OnExtra3Changed));
			ExtraBinding4.A(new EventHandler<ValueChangedEventArgs>(OnExtra4Changed));
			ExtraBinding5.A(new EventHandler<ValueChangedEventArgs>(OnExtra5Changed));
			ExtraBinding1.A(new EventHandler(OnBindingEntered));
			ExtraBinding2.A(new EventHandler(OnBindingEntered));
			ExtraBinding3.A(new EventHandler(OnBindingEntered));
			ExtraBinding4.A(new EventHandler(OnBindingEntered));
			ExtraBinding5.A(new EventHandler(OnBindingEntered));
			ExtraBinding2.B(new EventHandler(OnBindingLeft));
			ExtraBinding1.B(new EventHandler(OnBindingLeft));
			ExtraBinding3.B(new EventHandler(OnBindingLeft));
			ExtraBinding4.B(new EventHandler(OnBindingLeft));
			ExtraBinding5.B(new EventHandler(OnBindingLeft));
			ExtraBinding3.C(new EventHandler(OnApplyRequested));
			ExtraBinding4.C(new EventHandler(OnCommitRequested));
			ExtraBinding5.C(new EventHandler(OnCommitRequested));
			foreach (ParameterBinding item in LeftBindings)
			{
				item.A(new EventHandler<ValueChangedEventArgs>(OnLeftBindingChanged));
				item.A(new EventHandler(OnBindingEntered));
				item.B(new EventHandler(OnBindingLeft));
				item.C(new EventHandler(OnCommitRequested));
			}
			foreach (ParameterBinding item2 in RightBindings)
			{
				item2.A(new EventHandler<ValueChangedEventArgs>(OnRightBindingChanged));
				item2.A(new EventHandler(OnBindingEntered));
				item2.B(new EventHandler(OnBindingLeft));
				item2.C(new EventHandler(OnCommitRequested));
			}
			TrailingBinding1.A(new EventHandler<ValueChangedEventArgs>(OnTrailing1Changed));
			TrailingBinding2.A(new EventHandler<ValueChangedEventArgs>(OnTrailing2Changed));
			TrailingBinding1.A(new EventHandler(OnBindingEntered));
			TrailingBinding2.A(new EventHandler(OnBindingEntered));
			TrailingBinding1.B(new EventHandler(OnBindingLeft));
			TrailingBinding2.B(new EventHandler(OnBindingLeft));
			TrailingBinding1.C(new EventHandler(OnCommitRequested));
			TrailingBinding2.C(new EventHandler(OnCommitRequested));
		}

		/// <summary>
		/// Turns a binding's apply request into the applied event.
		/// </summary>
		private void OnApplyRequested(object sender, EventArgs e)
		{
			OnApplied();
		}

		/// <summary>
		/// Turns a binding's commit request into the enabledChanged event.
		/// </summary>
		private void OnCommitRequested(object sender, EventArgs e)
		{
			OnEnabledChanged();
		}

		/// <summary>
		/// Ignored during a refresh or when h() is blank. UnitConverter.A writes g() into the
		/// edited row's OffsetY. When row 0 is being edited, its Value and Variable are copied to
		/// rows 1 and up. Example: with rows 0 to 3, an edit on row 0 updates rows 1, 2 and 3.
		/// </summary>
		private void OnTrailing2Changed(object sender, ValueChangedEventArgs e)
		{
			if (!IsRefreshing && !string.IsNullOrWhiteSpace(TrailingBinding2.h()))
			{
				UnitConverter.A(model.B()[model.GetEditedRow()].GetOffsetY(), TrailingBinding2.g());
				if (model.GetEditedRow() == 0)
				{
					for (int i = 1; i < model.B().Count; i++)
					{
						model.B()[i].GetOffsetY().Value = model.B()[0].GetOffsetY().Value;
						model.B()[i].GetOffsetY().Variable = model.B()[0].GetOffsetY().Variable;
					}
				}
			}
		}

		/// <summary>
		/// Same write-and-propagate pattern as OnTrailing2Changed, for OffsetX.
		/// </summary>
		private void OnTrailing1Changed(object sender, ValueChangedEventArgs e)
		{
			if (!IsRefreshing && !string.IsNullOrWhiteSpace(TrailingBinding1.h()))
			{
				UnitConverter.A(model.B()[model.GetEditedRow()].GetOffsetX(), TrailingBinding1.g());
				if (model.GetEditedRow() == 0)
				{
					for (int i = 1; i < model.B().Count; i++)
					{
						model.B()[i].GetOffsetX().Value = model.B()[0].GetOffsetX().Value;
						model.B()[i].GetOffsetX().Variable = model.B()[0].GetOffsetX().Variable;
					}
				}
			}
		}

		/// <summary>
		/// Same write-and-propagate pattern, for the diameter.
		/// </summary>
		private void OnExtra3Changed(object sender, ValueChangedEventArgs e)
		{
			if (!IsRefreshing && !string.IsNullOrWhiteSpace(ExtraBinding3.h()))
			{
				UnitConverter.A(model.B()[model.GetEditedRow()].GetDiameter(), ExtraBinding3.g());
				if (model.GetEditedRow() == 0)
				{
					for (int i = 1; i < model.B().Count; i++)
					{
						model.B()[i].GetDiameter().Value = model.B()[0].GetDiameter().Value;
						model.B()[i].GetDiameter().Variable = model.B()[0].GetDiameter().Variable;
					}
				}
			}
		}

		/// <summary>
		/// Stores the binding's ControlTag A() in ViewSettings through a(). A sender without a
		/// ControlTag stores null, and a sender that is not a ParameterBinding stores nothing.
		/// Either way, refreshed is raised.
		/// </summary>
		private void OnBindingEntered(object sender, EventArgs e)
		{
			ParameterBinding binding = sender as ParameterBinding;
			if (binding != null)
			{
				ViewSettings.a((binding.H() as ControlTag)?.A());
			}
			OnRefreshed();
		}

		/// <summary>
		/// Resets the ViewSettings text to a StringTable string, raises refreshed, then calls G()
		/// on the binding.
		/// </summary>
		private void OnBindingLeft(object sender, EventArgs e)
		{
			ViewSettings.a(StringTable.GetString83());
			OnRefreshed();
			ParameterBinding binding = sender as ParameterBinding;
			binding?.G();
		}

		/// <summary>
		/// Returns the drawing style to Normal, raises modelUpdated, then calls G() on the binding.
		/// </summary>
		private void OnBindingDeselected(object sender, EventArgs e)
		{
			ViewSettings.A(DrawingStyles.Normal);
			OnModelUpdated();
			ParameterBinding binding = sender as ParameterBinding;
			binding?.G();
		}

		/// <summary>
		/// Switches the drawing style to Highlighted and raises modelUpdated.
		/// </summary>
		private void OnBindingSelected(object sender, EventArgs e)
		{
			ViewSettings.A(DrawingStyles.Highlighted);
			OnModelUpdated();
		}

		/// <summary>
		/// Reads the new value from BindingEntries for this binding. It writes only when the value
		/// differs from the stored distance by more than 1e-5; for example, 10.000004 against 10 is
		/// ignored. After a write, the current horizontal identical setting is passed back through
		/// its setter.
		/// </summary>
		private void OnLeftBindingChanged(object sender, ValueChangedEventArgs e)
		{
			if (IsRefreshing)
			{
				return;
			}
			ParameterBinding binding = sender as ParameterBinding;
			if (binding != null)
			{
				double value = BindingEntries[binding].b().Value;
				if (Math.Abs(model.GetHorizontalDistances()[((ControlTag)binding.H()).a()].Value - value) > 1E-05)
				{
					model.GetHorizontalDistances()[((ControlTag)binding.H()).a()] = new Parameter(value);
					model.SetHorizontalIdentical(model.GetHorizontalIdentical());
				}
			}
		}

		/// <summary>
		/// Same as OnLeftBindingChanged, but for the vertical distances and the vertical identical
		/// setting.
		/// </summary>
		private void OnRightBindingChanged(object sender, ValueChangedEventArgs e)
		{
			if (IsRefreshing)
			{
				return;
			}
			ParameterBinding binding = sender as ParameterBinding;
			if (binding != null)
			{
				double value = BindingEntries[binding].b().Value;
				if (Math.Abs(model.GetVerticalDistances()[((ControlTag)binding.H()).a()].Value - value) > 1E-05)
				{
					model.GetVerticalDistances()[((ControlTag)binding.H()).a()] = new Parameter(value);
					model.SetVerticalIdentical(model.GetVerticalIdentical());
				}
			}
		}

		/// <summary>
		/// Rotation is array-level, so nothing is propagated to other rows.
		/// </summary>
		private void OnExtra5Changed(object sender, ValueChangedEventArgs e)
		{
			if (!IsRefreshing && !string.IsNullOrWhiteSpace(ExtraBinding5.h()))
			{
				UnitConverter.A(model.GetRotation(), ExtraBinding5.g());
			}
		}

		/// <summary>
		/// Circle diameter is array-level, so nothing is propagated to other rows.
		/// </summary>
		private void OnExtra4Changed(object sender, ValueChangedEventArgs e)
		{
			if (!IsRefreshing && !string.IsNullOrWhiteSpace(ExtraBinding4.h()))
			{
				UnitConverter.A(model.GetCircleDiameter(), ExtraBinding4.g());
			}
		}

		/// <summary>
		/// Same write-and-propagate pattern, for the opening.
		/// </summary>
		private void OnExtra2Changed(object sender, ValueChangedEventArgs e)
		{
			if (!IsRefreshing && !string.IsNullOrWhiteSpace(ExtraBinding2.h()))
			{
				UnitConverter.A(model.B()[model.GetEditedRow()].GetOpening(), ExtraBinding2.g());
				if (model.GetEditedRow() == 0)
				{
					for (int i = 1; i < model.B().Count; i++)
					{
						model.B()[i].GetOpening().Value = model.B()[0].GetOpening().Value;
						model.B()[i].GetOpening().Variable = model.B()[0].GetOpening().Variable;
					}
				}
			}
		}

		/// <summary>
		/// Same write-and-propagate pattern, for the axis distance.
		/// </summary>
		private void OnExtra1Changed(object sender, ValueChangedEventArgs e)
		{
			if (!IsRefreshing && !string.IsNullOrWhiteSpace(ExtraBinding1.h()))
			{
				UnitConverter.A(model.B()[model.GetEditedRow()].GetAxisDistance(), ExtraBinding1.g());
				if (model.GetEditedRow() == 0)
				{
					for (int i = 1; i < model.B().Count; i++)
					{
						model.B()[i].GetAxisDistance().Value = model.B()[0].GetAxisDistance().Value;
						model.B()[i].GetAxisDistance().Variable = model.B()[0].GetAxisDistance().Variable;
					}
				}
			}
		}

		/// <summary>
		/// Checked sets On and Unchecked sets Off. Indeterminate leaves the model unchanged. In
		/// every case the controls are then refreshed and enabledChanged is raised.
		/// </summary>
		private void OnSecondToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (!IsRefreshing)
			{
				if (base.SecondToggle.CheckState == CheckState.Checked)
				{
					model.SetVerticalIdentical(CheckMode.On);
				}
				else if (base.SecondToggle.CheckState == CheckState.Unchecked)
				{
					model.SetVerticalIdentical(CheckMode.Off);
				}
				PrefixLabel();
				OnEnabledChanged();
			}
		}

		/// <summary>
		/// Same mapping as OnSecondToggleChanged, for the horizontal setting.
		/// </summary>
		private void OnFirstToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (!IsRefreshing)
			{
				if (base.FirstToggle.CheckState == CheckState.Checked)
				{
					model.SetHorizontalIdentical(CheckMode.On);
				}
				else if (base.FirstToggle.CheckState == CheckState.Unchecked)
				{
					model.SetHorizontalIdentical(CheckMode.Off);
				}
				PrefixLabel();
				OnEnabledChanged();
			}
		}

		/// <summary>
		/// Switching the toggle off asks for confirmation in an OK/Cancel box. Any answer other
		/// than OK or Yes sets the checkbox and the model back to true under IsRefreshing, so the
		/// revert does not re-enter this handler. Switching it on reloads currentItem through
		/// LoadItem, which does nothing when currentItem is null.
		/// </summary>
		private void OnThirdToggleChanged(object sender, CheckedChangedEventArgs e)
		{
			if (IsRefreshing)
			{
				return;
			}
			model.SetKeepThreaded(base.ThirdToggle.CheckState == CheckState.Checked);
			if (!model.GetKeepThreaded())
			{
				System.Windows.MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show(CommandActions.pU(), CommandActions.QR(), System.Windows.MessageBoxButton.OKCancel);
				if (messageBoxResult != System.Windows.MessageBoxResult.OK && messageBoxResult != System.Windows.MessageBoxResult.Yes)
				{
					bool caY = IsRefreshing;
					IsRefreshing = true;
					base.ThirdToggle.CheckState = CheckState.Checked;
					model.SetKeepThreaded(true);
					IsRefreshing = caY;
				}
			}
			else
			{
				LoadItem(IsInitialized());
			}
			PrefixLabel();
			OnStateChanged();
		}

		/// <summary>
		/// Selects the three counts, skipping combos that have no items, and falls back to the
		/// first item when the value is not listed. It then reads the selections back. Any count
		/// that differs from the model is written to the model, and the identical mode captured
		/// beforehand is re-applied. Afterwards the model only holds counts that the combos can
		/// show.
		/// </summary>
		private void SyncCountSelections()
		{
			int value = model.GetHorizontalCount();
			int value2 = model.GetVerticalCount();
			int value3 = model.GetCircleCount();
			CheckMode value4 = model.GetHorizontalIdentical();
			CheckMode value5 = model.GetVerticalIdentical();
			if (base.LeftCountCombo.A().Items?.Count() > 0)
			{
				base.LeftCountCombo.A(value);
			}
			if (base.RightCountCombo.A().Items?.Count() > 0)
			{
				base.RightCountCombo.A(value2);
			}
			if (base.LeftChoiceCombo.A().Items?.Count() > 0)
			{
				base.LeftChoiceCombo.A(value3);
			}
			if (base.LeftCountCombo.A().SelectedIndex == -1)
			{
				base.LeftCountCombo.a(0);
			}
			if (base.RightCountCombo.A().SelectedIndex == -1)
			{
				base.RightCountCombo.a(0);
			}
			if (base.LeftChoiceCombo.A().SelectedIndex == -1)
			{
				base.LeftChoiceCombo.a(0);
			}
			int num = (int)base.LeftCountCombo.A().A().Value;
			int num2 = (int)base.RightCountCombo.A().A().Value;
			int num3 = (int)base.LeftChoiceCombo.A().A().Value;
			if (value != num)
			{
				model.SetHorizontalCount(num);
				model.SetHorizontalIdentical(value4);
			}
			if (value2 != num2)
			{
				model.SetVerticalCount(num2);
				model.SetVerticalIdentical(value5);
			}
			if (value3 != num3)
			{
				model.SetCircleCount(num3);
			}
		}

		/// <summary>
		/// Stores the selected side kind in d() and raises enabledChanged. A null selection is
		/// ignored.
		/// </summary>
		private void OnValueComboChanged(object sender, EventArgs e)
		{
			if (!IsRefreshing && base.ValueCombo.A().A() != null)
			{
				model.d().A(Converters.A((SideKind)base.ValueCombo.A().A().Value));
				OnEnabledChanged();
			}
		}

		/// <summary>
		/// Row i corresponds to bore hole i-1, because row 0 is the summary row. The long-hole flag
		/// is set for Slot or Oval only when model.B() has exactly one more entry than
		/// GetBoreHoles() returns. When row 0 is edited, the shape is copied to every row, and each
		/// matching bore hole is updated under the same count check.
		/// </summary>
		private void OnScaleComboChanged(object sender, EventArgs e)
		{
			if (IsRefreshing || base.ScaleCombo.A().A() == null || base.ScaleCombo.A().SelectedIndex == -1)
			{
				return;
			}
			model.B()[model.GetEditedRow()].A(Converters.A((ComboKind)base.ScaleCombo.A().A().Value));
			if (model.GetEditedRow() != 0 && model.B().Count == Enumerable.Count(model.A().GetBoreHoles()) + 1)
			{
				model.A().GetBoreHoles()[model.GetEditedRow() - 1].SetLongHole(model.B()[model.GetEditedRow()].C() == HoleShape.Slot || model.B()[model.GetEditedRow()].C() == HoleShape.Oval);
			}
			if (model.GetEditedRow() == 0)
			{
				for (int i = 1; i < model.B().Count; i++)
				{
					model.B()[i].A(model.B()[0].C());
					if (model.B().Count == Enumerable.Count(model.A().GetBoreHoles()) + 1)
					{
						model.A().GetBoreHoles()[i - 1].SetLongHole(model.B()[0].C() == HoleShape.Slot || model.B()[0].C() == HoleShape.Oval);
					}
				}
			}
			PrefixLabel();
			OnEnabledChanged();
		}

		/// <summary>
		/// Same as OnScaleComboChanged, but for c(). No bore holes are touched.
		/// </summary>
		private void OnAltScaleComboChanged(object sender, EventArgs e)
		{
			if (IsRefreshing || base.AltScaleCombo.A().A() == null || base.AltScaleCombo.A().SelectedIndex == -1)
			{
				return;
			}
			model.B()[model.GetEditedRow()].A(Converters.a((ComboKind)base.AltScaleCombo.A().A().Value));
			if (model.GetEditedRow() == 0)
			{
				for (int i = 1; i < model.B().Count; i++)
				{
					model.B()[i].A(model.B()[0].c());
				}
			}
			PrefixLabel();
			OnEnabledChanged();
		}

		/// <summary>
		/// With no selection, the summary row is rebuilt and the controls refreshed, without
		/// changing the edited row or raising events. Otherwise the selected value becomes the
		/// edited row, and enabledChanged and itemSelected are raised.
		/// </summary>
		private void OnAltValueComboChanged(object sender, EventArgs e)
		{
			if (!IsRefreshing)
			{
				if (base.AltValueCombo.A().A() == null || base.AltValueCombo.A().SelectedIndex == -1)
				{
					UpdateSummaryRow();
					PrefixLabel();
					return;
				}
				model.SetEditedRow((int)base.AltValueCombo.A().A().Value);
				UpdateSummaryRow();
				PrefixLabel();
				OnEnabledChanged();
				OnItemSelected();
			}
		}

		/// <summary>
		/// For each of seven properties, row 0 first takes row 1's value and is flagged as shared.
		/// Only when row 0 is being edited and k() &gt;= 2 are rows 2 to k() compared with row 1,
		/// using a 1e-5 tolerance for numbers and equality for the shape and c() kinds. The flag is
		/// cleared at the first mismatch. Example: with k() = 3 and diameters 5, 5 and 5.2, row 0
		/// gets 5 and is flagged as not shared. The method reads row 1, so it needs at least two
		/// rows.
		/// </summary>
		public void UpdateSummaryRow()
		{
			model.B()[0].SetSameDiameter(true);
			model.B()[0].SetDiameter(model.B()[1].GetDiameter());
			if (model.GetEditedRow() == 0 && model.k() >= 2)
			{
				for (int i = 2; i < model.k() + 1; i++)
				{
					if (Math.Abs(model.B()[i].GetDiameter().Value - model.B()[1].GetDiameter().Value) > 1E-05)
					{
						model.B()[0].SetSameDiameter(false);
						break;
					}
				}
			}
			model.B()[0].SetSameAxisDistance(true);
			model.B()[0].SetAxisDistance(model.B()[1].GetAxisDistance());
			if (model.GetEditedRow() == 0 && model.k() >= 2)
			{
				for (int j = 2; j < model.k() + 1; j++)
				{
					if (Math.Abs(model.B()[j].GetAxisDistance().Value - model.B()[1].GetAxisDistance().Value) > 1E-05)
					{
						model.B()[0].SetSameAxisDistance(false);
						break;
					}
				}
			}
			model.B()[0].SetSameOpening(true);
			model.B()[0].SetOpening(model.B()[1].GetOpening());
			if (model.GetEditedRow() == 0 && model.k() >= 2)
			{
				for (int k = 2; k < model.k() + 1; k++)
				{
					if (Math.Abs(model.B()[k].GetOpening().Value - model.B()[1].GetOpening().Value) > 1E-05)
					{
						model.B()[0].SetSameOpening(false);
						break;
					}
				}
			}
			model.B()[0].SetSameShape(true);
			model.B()[0].A(model.B()[1].C());
			if (model.GetEditedRow() == 0 && model.k() >= 2)
			{
				for (int l = 2; l < model.k() + 1; l++)
				{
					if (model.B()[l].C() != model.B()[1].C())
					{
						model.B()[0].SetSameShape(false);
						break;
					}
				}
			}
			model.B()[0].SetSameCircularKind(true);
			model.B()[0].A(model.B()[1].c());
			if (model.GetEditedRow() == 0 && model.k() >= 2)
			{
				for (int m = 2; m < model.k() + 1; m++)
				{
					if (model.B()[m].c() != model.B()[1].c())
					{
						model.B()[0].SetSameCircularKind(false);
						break;
					}
				}
			}
			model.B()[0].SetSameOffsetX(true);
			model.B()[0].SetOffsetX(model.B()[1].GetOffsetX());
			if (model.GetEditedRow() == 0 && model.k() >= 2)
			{
				for (int n = 2; n < model.k() + 1; n++)
				{
					if (Math.Abs(model.B()[n].GetOffsetX().Value - model.B()[1].GetOffsetX().Value) > 1E-05)
					{
						model.B()[0].SetSameOffsetX(false);
						break;
					}
				}
			}
			model.B()[0].SetSameOffsetY(true);
			model.B()[0].SetOffsetY(model.B()[1].GetOffsetY());
			// Early-return form of the same guard used for the other six properties.
			if (model.GetEditedRow() != 0 || model.k() < 2)
			{
				return;
			}
			for (int num = 2; num < model.k() + 1; num++)
			{
				if (Math.Abs(model.B()[num].GetOffsetY().Value - model.B()[1].GetOffsetY().Value) > 1E-05)
				{
					model.B()[0].SetSameOffsetY(false);
					break;
				}
			}
		}

		/// <summary>
		/// Stores the new vertical count, re-applies the current vertical identical setting through
		/// its setter, refreshes the controls and raises enabledChanged.
		/// </summary>
		private void OnRightCountComboChanged(object sender, EventArgs e)
		{
			if (!IsRefreshing && base.RightCountCombo.A().A() != null)
			{
				model.SetVerticalCount((int)base.RightCountCombo.A().A().Value);
				model.SetVerticalIdentical(model.GetVerticalIdentical());
				PrefixLabel();
				OnEnabledChanged();
			}
		}

		/// <summary>
		/// Stores the circle count, refreshes the controls and raises enabledChanged. There is no
		/// identical setting to re-apply.
		/// </summary>
		private void OnLeftChoiceComboChanged(object sender, EventArgs e)
		{
			if (!IsRefreshing && base.LeftChoiceCombo.A().A() != null)
			{
				model.SetCircleCount((int)base.LeftChoiceCombo.A().A().Value);
				PrefixLabel();
				OnEnabledChanged();
			}
		}

		/// <summary>
		/// Same as OnRightCountComboChanged, but for the horizontal count and setting.
		/// </summary>
		private void OnLeftCountComboChanged(object sender, EventArgs e)
		{
			if (!IsRefreshing && base.LeftCountCombo.A().A() != null)
			{
				model.SetHorizontalCount((int)base.LeftCountCombo.A().A().Value);
				model.SetHorizontalIdentical(model.GetHorizontalIdentical());
				PrefixLabel();
				OnEnabledChanged();
			}
		}

		private void Construct()
		{
			InitializeEditor();
		}

		/// <summary>
		/// Linear and Staggered show AllControls, Grid shows SecondaryControls, and Circular and
		/// Arc show PrimaryControls. Any other kind leaves visibility unchanged. Each branch hides
		/// the other lists before showing its own, so a control that appears in several lists ends
		/// up visible.
		/// </summary>
		private void UpdateVisibility()
		{
			if (model.GetKind().A() == ArrayKind.ArrayKindCode.Linear || model.GetKind().A() == ArrayKind.ArrayKindCode.Staggered)
			{
				foreach (BaseControl item in SecondaryControls)
				{
					item.IsVisible = false;
				}
				foreach (BaseControl item2 in PrimaryControls)
				{
					item2.IsVisible = false;
				}
				foreach (BaseControl item3 in AllControls)
				{
					item3.IsVisible = true;
				}
				return;
			}
			if (model.GetKind().A() == ArrayKind.ArrayKindCode.Grid)
			{
				foreach (BaseControl item4 in AllControls)
				{
					item4.IsVisible = false;
				}
				foreach (BaseControl item5 in PrimaryControls)
				{
					item5.IsVisible = false;
				}
				foreach (BaseControl item6 in SecondaryControls)
				{
					item6.IsVisible = true;
				}
				return;
			}
			if (ActiveIndex().GetKind().A() != ArrayKind.ArrayKindCode.Circular && ActiveIndex().GetKind().A() != ArrayKind.ArrayKindCode.Arc)
			{
				return;
			}
			foreach (BaseControl item7 in SecondaryControls)
			{
				item7.IsVisible = false;
			}
			foreach (BaseControl item8 in AllControls)
			{
				item8.IsVisible = false;
			}
			foreach (BaseControl item9 in PrimaryControls)
			{
				item9.IsVisible = true;
			}
		}

		/// <summary>
		/// Hides a base member with new. Builds the grid, then applies visibility for the current
		/// kind and the third toggle state.
		/// </summary>
		public new void ValueCombo()
		{
			BuildGrid();
			UpdateVisibility();
			UpdateThirdToggle();
		}

		/// <summary>
		/// Stores the converted mode as the array kind, refreshes the controls, then calls
		/// IsInitialized(false), which rebuilds the items for the new kind and raises
		/// enabledChanged.
		/// </summary>
		private void OnModeComboChanged(object sender, EventArgs e)
		{
			if (!IsRefreshing && base.ModeCombo.A().A() != null)
			{
				model.GetKind().A(Converters.A((BoltArrayMode)base.ModeCombo.A().A().Value));
				PrefixLabel();
				IsInitialized(false);
			}
		}

		/// <summary>
		/// Sets IsRefreshing to the argument without saving the old value, and always leaves it
		/// false at the end, even if it was true on entry. enabledChanged is raised only when the
		/// argument is false.
		/// </summary>
		public new void IsInitialized(bool refreshing)
		{
			IsRefreshing = refreshing;
			base.RebuildItems(Converters.A(model.GetKind().A()));
			base.ReloadItems(Converters.A(model.GetKind().A()));
			SyncSelections();
			UpdateThirdToggle();
			UpdateSummaryRow();
			if (!IsRefreshing)
			{
				OnEnabledChanged();
			}
			UpdateVisibility();
			IsRefreshing = false;
		}

		/// <summary>
		/// Shows and enables the third toggle when model.P() is true, otherwise hides and disables
		/// it, and passes the same bool to model.B.
		/// </summary>
		private void UpdateThirdToggle()
		{
			if (model.P())
			{
				((BaseControl)base.ThirdToggle).IsVisible = true;
				((BaseControl)base.ThirdToggle).IsEnabled = true;
				model.B(true);
			}
			else
			{
				((BaseControl)base.ThirdToggle).IsVisible = false;
				((BaseControl)base.ThirdToggle).IsEnabled = false;
				model.B(false);
			}
		}

		/// <summary>
		/// A null item is ignored. The item's d() sets ViewMode2, and ParameterBinder.A receives
		/// the item's A().ac(), the model and D(). Because IsInitialized(false) also raises
		/// enabledChanged, one load raises that event twice before applied.
		/// </summary>
		public void LoadItem(BoltData item)
		{
			if (item != null)
			{
				ViewMode2 = item.d();
				SetCurrentItem(item);
				ParameterBinder.A(item.A().ac(), model, item.D());
				UpdateSummaryRow();
				IsInitialized(false);
				PrefixLabel();
				UpdateThirdToggle();
				OnEnabledChanged();
				OnApplied();
			}
		}

		/// <summary>
		/// The null-conditional Invoke reads the field once. A handler removed on another thread
		/// between the null check and the call therefore cannot cause a null dereference.
		/// </summary>
		private void OnEnabledChanged()
		{
			enabledChanged?.Invoke(this, new EventArgs());
		}

		private void OnRefreshed()
		{
			refreshed?.Invoke(this, new EventArgs());
		}

		private void OnModelUpdated()
		{
			modelUpdated?.Invoke(this, new EventArgs());
		}

		private void OnApplied()
		{
			applied?.Invoke(this, new EventArgs());
		}

		private void OnStateChanged()
		{
			stateChanged?.Invoke(this, new EventArgs());
		}

		private void OnItemSelected()
		{
			itemSelected?.Invoke(this, new EventArgs());
		}
	}
}

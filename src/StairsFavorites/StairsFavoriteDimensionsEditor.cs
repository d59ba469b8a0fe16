/*
 * Edits the name and two dimension values of a saved staircase favorite in a framed group: a title
 * line built from the entry's name, then a two-row table where the first dimension only displays
 * and the second is editable when the entry allows it. An edit writes into the entry, saves its
 * collection through SaveToFavorite and publishes a RefreshMessage on the shared EventBus. The
 * same bus feeds the editor: value messages reset both inputs and enabled-state messages toggle
 * the second row. Apply and SetModel reload the controls from an entry while _blockEventFired
 * stops the value handler from saving that reload back.
 */
using System;
using A;
using a;
using App.Bindings;
using c;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using k;
using L;
using m;
using Resources;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using Formatter = a.Formatter;

namespace StairsFavorites
{
	internal class StairsFavoriteDimensionsEditor : FavoriteControlBase
	{
		private FavoriteEntry _entry;

		private readonly EventBus _eventBus;

		private readonly FormattedTextControl<FavoriteEntry> _title;

		private readonly BaseControl _content;

		private EventHandler<ChangeEventArgs> _changed;

		/// <summary>
		/// True while Apply pushes entry values into the inputs; onSecondValueChanged returns early
		/// then, so programmatic updates are not saved or republished.
		/// </summary>
		private bool _blockEventFired;

		private NumericParameterControl _firstInput;

		private NumericParameterControl _secondInput;

		private IFormRow _secondRow;

		/// <summary>
		/// Order matters: _title must exist before CreateContentControl adds its control to the
		/// frame, and the bus subscription comes last so messages find the inputs already built.
		/// </summary>
		public StairsFavoriteDimensionsEditor(FavoriteEntry entry, ServiceLocator serviceLocator, EventBus eventBus, FavoriteEditorContext<StraightStairsFavoriteItemPayload> context)
			: base(context)
		{
			_entry = entry;
			_eventBus = eventBus;
			_title = new FormattedTextControl<FavoriteEntry>(entry, serviceLocator, (FavoriteEntry item) => item.GetName());
			_title.AddDetailChanged(onTitleChanged);
			_content = CreateContentControl();
			_eventBus.Subscribe(onMessage);
		}

		public override BaseControl CreateControl()
		{
			return _content;
		}

		/// <summary>
		/// Lock-free compare-and-swap add; the handlers in _changed receive the focus enter and
		/// leave notices of the second input.
		/// </summary>
		public override void AddChangedHandler(EventHandler<ChangeEventArgs> value)
		{
			EventHandler<ChangeEventArgs> eventHandler = _changed;
			EventHandler<ChangeEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ChangeEventArgs> value2 = (EventHandler<ChangeEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref _changed, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> value)
		{
			EventHandler<ChangeEventArgs> eventHandler = _changed;
			EventHandler<ChangeEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ChangeEventArgs> value2 = (EventHandler<ChangeEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = System.Threading.Interlocked.CompareExchange(ref _changed, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Builds an ItemValuesEvent from the entry's five parameters and sends it through
		/// onValuesMessage, the same path bus messages take; only the first two values reach this
		/// editor's inputs.
		/// </summary>
		public override void Apply()
		{
			_blockEventFired = true;
			_title?.UpdateText();
			ItemValuesEvent values = new ItemValuesEvent(_entry.GetFirstParameter(), _entry.GetSecondParameter(), _entry.GetThirdParameter(), _entry.GetFourthParameter(), _entry.GetFifthParameter());
			onValuesMessage(values);
			setSecondRowEnabled(_entry.IsSecondParameterEnabled());
			_blockEventFired = false;
		}

		/// <summary>
		/// Swaps the entry that later edits write into, then reloads the controls from it through
		/// Apply.
		/// </summary>
		public void SetModel(FavoriteEntry entry)
		{
			_entry = entry;
			Apply();
		}

		private FrameControl CreateContentControl()
		{
			FrameControl frameControl = new FrameControl();
			frameControl.Orientation = GroupControlOrientation.Vertical;
			frameControl.HorizontalAlignment = HorizontalAlignment.Left;
			frameControl.HeaderText = Labels.DimensionsGroupHeaderText();
			frameControl.AutoAddLabelColon = true;
			BaseControl titleControl = _title.GetControl();
			FormTable table = createTable();
			frameControl.Children.Add(titleControl);
			frameControl.Children.Add(table.GetControl());
			return frameControl;
		}

		private FormTable createTable()
		{
			// Uses the shared two-column widths and headers; each row supplies a title label, a
			// label and an input.
			FormTable table = new FormTable(new DefaultLayout(), LayoutConstants.TwoColumnWidths, 2, LayoutConstants.TwoColumnHeaders);
			IFormRow[] rows = new IFormRow[]
			{
				createFirstRow(),
				createSecondRow()
			};
			table.AddRows(rows);
			return table;
		}

		private IFormRow createFirstRow()
		{
			ControlLabel titleLabel = new ControlLabel(StringTable.Text246());
			ControlLabel label = new ControlLabel(Labels.FirstDimensionLabel());
			// Built from the entry's first parameter in millimetres with no change handlers, and
			// its row is disabled, so it only displays the value.
			_firstInput = new NumericParameterControl(_entry.GetFirstParameter(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text247());
			FormRow row = new FormRow(new IControlItem[] { titleLabel, label, _firstInput });
			row.Disable();
			return row;
		}

		private IFormRow createSecondRow()
		{
			ControlLabel titleLabel = new ControlLabel(StringTable.Text248());
			ControlLabel label = new ControlLabel(Labels.SecondDimensionLabel());
			_secondInput = new NumericParameterControl(_entry.GetSecondParameter(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text249());
			// Only the second input is wired: value changes are saved, and focus enter and leave
			// are reported through _changed.
			_secondInput.AddValueChanged(onSecondValueChanged);
			_secondInput.AddGotFocus(onInputEntered);
			_secondInput.AddLostFocus(onInputLeft);
			_secondRow = new FormRow(new IControlItem[] { titleLabel, label, _secondInput });
			// The row state is taken from the entry here; Apply and enabled-state messages change
			// it later.
			setSecondRowEnabled(_entry.IsSecondParameterEnabled());
			return _secondRow;
		}

		private void setSecondRowEnabled(bool isEnabled)
		{
			if (isEnabled)
			{
				_secondRow.Enable();
				return;
			}
			_secondRow.Disable();
		}

		private void onSecondValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (_blockEventFired)
			{
				return;
			}
			// Formatter.Assign is handed the entry's second parameter and the input's numeric
			// control; the collection is then saved and a RefreshMessage tells other listeners to
			// reload.
			Formatter.Assign(_entry.GetSecondParameter(), ((IParameterInput)_secondInput).GetControl() as NumericInputControl);
			SaveToFavorite(_entry.GetCollection());
			_eventBus.Publish(this, new RefreshMessage());
		}

		private void onInputEntered(object sender, EventArgs e)
		{
			// The key is the Tag of the focused input's control, with no change items; the casts
			// and null-conditional chain give a null key when the sender is not a
			// NumericParameterControl or has no control.
			ChangeInfo info = new ChangeInfo(((IParameterInput)(sender as NumericParameterControl))?.GetControl()?.Tag as string, Array.Empty<ChangeItem>());
			_changed?.Invoke(this, new ChangeEventArgs(info));
		}

		private void onInputLeft(object sender, EventArgs e)
		{
			// Leaving an input reports an empty key, then asks the numeric control to apply its
			// pending changes; a sender without a numeric control stops after the report.
			ChangeInfo info = new ChangeInfo(string.Empty, Array.Empty<ChangeItem>());
			_changed?.Invoke(this, new ChangeEventArgs(info));
			NumericInputControl input = ((IParameterInput)(sender as NumericParameterControl))?.GetControl() as NumericInputControl;
			if (input == null)
			{
				return;
			}
			input.ApplyChanges();
		}

		private void onMessage(object sender, MessageEventArgs e)
		{
			// Each handler ignores messages that are not its own type, and null event args pass
			// null, which both ignore.
			onValuesMessage(e?.GetMessage());
			onEnabledMessage(e?.GetMessage());
		}

		private void onValuesMessage(IChangeMessage message)
		{
			ItemValuesEvent values = message as ItemValuesEvent;
			if (values != null)
			{
				applyFirstValue(values);
				applySecondValue(values);
			}
		}

		private void applySecondValue(ItemValuesEvent values)
		{
			if (_secondInput != null)
			{
				_secondInput.SetParameter(values.GetSecondParameter());
			}
		}

		private void applyFirstValue(ItemValuesEvent values)
		{
			if (_firstInput != null)
			{
				_firstInput.SetParameter(values.GetFirstParameter());
			}
		}

		private void onEnabledMessage(IChangeMessage message)
		{
			EnabledStateMessage enabledMessage = message as EnabledStateMessage;
			// Messages that arrive before the second row is built are ignored.
			if (enabledMessage != null && _secondRow != null)
			{
				setSecondRowEnabled(enabledMessage.IsEnabled());
			}
		}

		private void onTitleChanged(object sender, DetailChangedEventArgs e)
		{
			// Blank or whitespace names are ignored and the entry keeps its old name; otherwise
			// the name is stored, the collection saved and a refresh published.
			if (!string.IsNullOrWhiteSpace(e?.GetText()))
			{
				_entry.SetName(e.GetText());
				SaveToFavorite(_entry.GetCollection());
				_eventBus.Publish(this, new RefreshMessage());
			}
		}
	}
}

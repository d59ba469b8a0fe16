/*
 * Edits one side's options of a staircase favorite: a stage checkbox with a millimetre value, and
 * additional-beam and support-beam rows, each with a checkbox and a drop-down list. Every read and
 * write goes through CurrentOptions, which picks the left or right options of the current entry by
 * the side fixed at construction. Handlers update those options, save the entry's collection
 * through SaveToFavorite and publish bus messages; the stage checkbox gates the other rows, and
 * turning it off unchecks both beam checkboxes. Apply and SetModel reload the controls from the
 * entry with _blockEventFired set, so the reload is not written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using a;
using App.Bindings;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using k;
using L;
using TFlex.Dialogs;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using Formatter = a.Formatter;
using SideOptions = App.Utilities.FastenerOptions;
using OptionState = App.Utilities.Polarity;

namespace StairsFavorites
{
	internal class StairsFavoriteOptionsEditor : FavoriteControlBase
	{
		private readonly BaseControl _content;

		private EventHandler<ChangeEventArgs> _changed;

		/// <summary>
		/// True while rows are built and while Apply runs; every change handler here returns early
		/// then, so programmatic control updates are neither saved nor published.
		/// </summary>
		private bool _blockEventFired;

		private FavoriteEntry _entry;

		private readonly FavoriteSide _side;

		/// <summary>
		/// Items of the additional-beam list; stored beams are matched against Values, and the
		/// dictionary's enumeration order gives the list index.
		/// </summary>
		private readonly IDictionary<string, string> _additionalBeamsListItems;

		private readonly IDictionary<string, string> _supportBeamsListItems;

		private readonly EventBus _eventBus;

		private OptionCheckBox _stageCheckBox;

		private NumericParameterControl _stageNumberInput;

		private OptionCheckBox _additionalBeamCheckBox;

		private SelectionControl<string> _additionalBeamsListControl;

		private IFormRow _additionalBeamRow;

		private OptionCheckBox _supportBeamCheckBox;

		private SelectionControl<string> _supportBeamsListControl;

		private IFormRow _supportBeamRow;

		public override BaseControl CreateControl()
		{
			return _content;
		}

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
		/// Rows are reset from the options first and refreshRowsState applies the stage gate last,
		/// so with stage off the beam checkboxes end unchecked; the stored beam states are kept
		/// because the block stops the handlers from writing.
		/// </summary>
		public override void Apply()
		{
			_blockEventFired = true;
			updateStageRow();
			updateAdditionalBeamRow();
			updateSupportBeamRow();
			refreshRowsState();
			_blockEventFired = false;
		}

		public void SetModel(FavoriteEntry entry)
		{
			_entry = entry;
			Apply();
		}

		/// <summary>
		/// Evaluated on each access, so after SetModel it reads the new entry; any side other than
		/// Left yields the right options.
		/// </summary>
		private SideOptions CurrentOptions
		{
			get
			{
				if (_side != FavoriteSide.Left)
				{
					return _entry.GetSideOptions().GetRight();
				}
				return _entry.GetSideOptions().GetLeft();
			}
		}

		/// <summary>
		/// All fields must be set before createContentControl, because building the rows reads
		/// CurrentOptions and both item dictionaries.
		/// </summary>
		public StairsFavoriteOptionsEditor(FavoriteEntry entry, FavoriteSide side, IDictionary<string, string> additionalBeamsListItems, IDictionary<string, string> supportBeamsListItems, EventBus eventBus, FavoriteEditorContext<StraightStairsFavoriteItemPayload> context, string headerText)
			: base(context)
		{
			_entry = entry;
			_side = side;
			_additionalBeamsListItems = additionalBeamsListItems;
			_supportBeamsListItems = supportBeamsListItems;
			_eventBus = eventBus;
			_content = createContentControl(headerText);
		}

		private FrameControl createContentControl(string headerText)
		{
			FrameControl frameControl = new FrameControl();
			frameControl.Orientation = GroupControlOrientation.Vertical;
			frameControl.HorizontalAlignment = HorizontalAlignment.Left;
			frameControl.HeaderText = headerText;
			frameControl.AutoAddLabelColon = true;
			ControlGroup table = createTable();
			frameControl.Children.Add(table.GetControl());
			return frameControl;
		}

		private ControlGroup createTable()
		{
			DefaultLayout layout = new DefaultLayout();
			ColumnWidths columnWidths = createColumnWidths(3);
			string[] headers = new string[]
			{
				Labels.OptionColumnHeader(),
				Labels.NameColumnHeader(),
				Labels.ValueColumnHeader()
			};
			FormTable table = new FormTable(layout, columnWidths, 3, headers);
			// Rows are built with the block on, so events raised while the controls take their
			// initial values are ignored.
			_blockEventFired = true;
			IFormRow[] rows = new IFormRow[]
			{
				createStageRow(),
				createAdditionalBeamRow(),
				createSupportBeamRow()
			};
			_blockEventFired = false;
			table.AddRows(rows);
			// Runs after all three rows exist, since refreshRowsState touches the stage input,
			// both beam rows and both beam checkboxes.
			refreshRowsState();
			return table;
		}

		/// <summary>
		/// count only sizes the collection; three widths of 0.333 are always added.
		/// </summary>
		private static ColumnWidths createColumnWidths(int count)
		{
			ColumnWidths columnWidths = new ColumnWidths(count);
			columnWidths.Add(new ColumnWidth(0.333));
			columnWidths.Add(new ColumnWidth(0.333));
			columnWidths.Add(new ColumnWidth(0.333));
			return columnWidths;
		}

		private IFormRow createStageRow()
		{
			// Checked only when the stored stage state is On; any other state starts unchecked.
			_stageCheckBox = new OptionCheckBox(Labels.StageCheckBoxText(), CurrentOptions.GetStageState() == OptionState.On);
			_stageCheckBox.AddCheckedChanged(onStageCheckedChanged);
			ControlLabel label = new ControlLabel(Labels.StageLabel());
			_stageNumberInput = new NumericParameterControl(CurrentOptions.GetStageParameter(), TFlex.Application.Units.CommonUnits.Milimeter, string.Empty);
			_stageNumberInput.AddValueChanged(onStageValueChanged);
			return new FormRow(new IControlItem[] { _stageCheckBox, label, _stageNumberInput });
		}

		private void onStageValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (_blockEventFired)
			{
				return;
			}
			// Formatter.Assign is handed the side's stage parameter and the input's numeric
			// control before the collection is saved and a refresh published.
			Formatter.Assign(CurrentOptions.GetStageParameter(), ((IParameterInput)_stageNumberInput).GetControl() as NumericInputControl);
			SaveToFavorite(_entry.GetCollection());
			_eventBus.Publish(this, new RefreshMessage());
		}

		private void onStageCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if (_blockEventFired)
			{
				return;
			}
			// Checked maps to On and anything else to Off; the rows are regated before saving,
			// then a stage-state and an option-state message are published in that order.
			CurrentOptions.SetStageState((e.Arg == CheckState.Checked) ? OptionState.On : OptionState.Off);
			refreshRowsState();
			SaveToFavorite(_entry.GetCollection());
			_eventBus.Publish(this, new StageStateMessage());
			_eventBus.Publish(this, new OptionStateMessage());
		}

		/// <summary>
		/// With stage On the stage value and both beam rows are enabled; otherwise they are
		/// disabled and both beam checkboxes unchecked. It dereferences every row field, so it must
		/// run only after createTable built them.
		/// </summary>
		private void refreshRowsState()
		{
			if (CurrentOptions.GetStageState() == OptionState.On)
			{
				((IParameterInput)_stageNumberInput).Enable();
				_additionalBeamRow.Enable();
				_supportBeamRow.Enable();
				return;
			}
			((IParameterInput)_stageNumberInput).Disable();
			_additionalBeamRow.Disable();
			_additionalBeamCheckBox.SetChecked(false);
			_supportBeamRow.Disable();
			_supportBeamCheckBox.SetChecked(false);
		}

		private IFormRow createAdditionalBeamRow()
		{
			_additionalBeamCheckBox = new OptionCheckBox(Labels.AdditionalBeamCheckBoxText(), CurrentOptions.GetAdditionalBeamState() == OptionState.On);
			_additionalBeamCheckBox.AddCheckedChanged(onAdditionalBeamCheckedChanged);
			ControlLabel label = new ControlLabel(Labels.AdditionalBeamLabel());
			// Index of the first item whose Value equals the stored beam, or 0 when none matches,
			// so the first item is then preselected.
			int selectedIndex = findIndex(_additionalBeamsListItems, CurrentOptions.GetAdditionalBeam());
			_additionalBeamsListControl = new SelectionControl<string>(_additionalBeamsListItems, selectedIndex, null);
			_additionalBeamsListControl.AddSelectionChanged(onAdditionalBeamSelected);
			_additionalBeamRow = new FormRow(new IControlItem[] { _additionalBeamCheckBox, label, _additionalBeamsListControl });
			return _additionalBeamRow;
		}

		private void onAdditionalBeamSelected(object sender, SelectControlItemChangedEventArgs e)
		{
			if (_blockEventFired)
			{
				return;
			}
			// The selected item's Tag is stored as the beam; a Tag that is not a string stores
			// null.
			CurrentOptions.SetAdditionalBeam(e.SelectedItem.Tag as string);
			SaveToFavorite(_entry.GetCollection());
			_eventBus.Publish(this, new RefreshMessage());
		}

		/// <summary>
		/// Scans pairs in enumeration order and compares Values. Example: items {a: "X", b: "Y"}
		/// with value "Y" give 1; value "Z" gives 0, the same as "X".
		/// </summary>
		private int findIndex(IDictionary<string, string> items, string value)
		{
			// The pairs are copied into an array so they can be read by position.
			KeyValuePair<string, string>[] pairs = items.Select((KeyValuePair<string, string> item) => item).ToArray();
			for (int i = 0; i < pairs.Length; i++)
			{
				if (pairs[i].Value == value)
				{
					return i;
				}
			}
			return 0;
		}

		private void onAdditionalBeamCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if (_blockEventFired)
			{
				return;
			}
			CurrentOptions.SetAdditionalBeamState((e.Arg == CheckState.Checked) ? OptionState.On : OptionState.Off);
			SaveToFavorite(_entry.GetCollection());
			// Only an option-state message is published here; the support-beam handler adds a
			// second message.
			_eventBus.Publish(this, new OptionStateMessage());
		}

		private IFormRow createSupportBeamRow()
		{
			_supportBeamCheckBox = new OptionCheckBox(Labels.SupportBeamCheckBoxText(), CurrentOptions.GetSupportBeamState() == OptionState.On);
			_supportBeamCheckBox.AddCheckedChanged(onSupportBeamCheckedChanged);
			ControlLabel label = new ControlLabel(Labels.SupportBeamLabel());
			int selectedIndex = findIndex(_supportBeamsListItems, CurrentOptions.GetSupportBeam());
			_supportBeamsListControl = new SelectionControl<string>(_supportBeamsListItems, selectedIndex, null);
			_supportBeamsListControl.AddSelectionChanged(onSupportBeamSelected);
			_supportBeamRow = new FormRow(new IControlItem[] { _supportBeamCheckBox, label, _supportBeamsListControl });
			return _supportBeamRow;
		}

		private void onSupportBeamSelected(object sender, SelectControlItemChangedEventArgs e)
		{
			if (_blockEventFired)
			{
				return;
			}
			CurrentOptions.SetSupportBeam(e.SelectedItem.Tag as string);
			SaveToFavorite(_entry.GetCollection());
			_eventBus.Publish(this, new RefreshMessage());
		}

		private void onSupportBeamCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			if (_blockEventFired)
			{
				return;
			}
			CurrentOptions.SetSupportBeamState((e.Arg == CheckState.Checked) ? OptionState.On : OptionState.Off);
			SaveToFavorite(_entry.GetCollection());
			_eventBus.Publish(this, new OptionStateMessage());
			// Unlike the additional-beam handler, this also publishes a SupportBeamStateMessage
			// after the option-state message.
			_eventBus.Publish(this, new SupportBeamStateMessage());
		}

		private void updateStageRow()
		{
			if (_stageCheckBox != null)
			{
				_stageCheckBox.SetChecked(CurrentOptions.GetStageState() == OptionState.On);
			}
			if (_stageNumberInput != null)
			{
				_stageNumberInput.SetParameter(CurrentOptions.GetStageParameter());
			}
		}

		private void updateAdditionalBeamRow()
		{
			if (_additionalBeamCheckBox != null)
			{
				_additionalBeamCheckBox.SetChecked(CurrentOptions.GetAdditionalBeamState() == OptionState.On);
			}
			if (_additionalBeamsListControl != null)
			{
				// findValue gives the stored string only if the list contains it, otherwise null.
				_additionalBeamsListControl.SetSelectedItem(findValue(_additionalBeamsListItems, CurrentOptions.GetAdditionalBeam()));
			}
		}

		private void updateSupportBeamRow()
		{
			if (_supportBeamCheckBox != null)
			{
				_supportBeamCheckBox.SetChecked(CurrentOptions.GetSupportBeamState() == OptionState.On);
			}
			if (_supportBeamsListControl != null)
			{
				_supportBeamsListControl.SetSelectedItem(findValue(_supportBeamsListItems, CurrentOptions.GetSupportBeam()));
			}
		}

		/// <summary>
		/// Returns value itself when some item's Value equals it, otherwise null; unlike findIndex
		/// there is no fallback to the first item.
		/// </summary>
		private string findValue(IDictionary<string, string> items, string value)
		{
			foreach (KeyValuePair<string, string> item in items)
			{
				if (item.Value == value)
				{
					return item.Value;
				}
			}
			return null;
		}
	}
}

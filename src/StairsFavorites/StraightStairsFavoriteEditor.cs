/*
 * Shows five checkboxes in a framed group, each tied to one OptionState flag of a shared steps
 * configuration object. Checking or unchecking a box writes On or Off into its flag, saves the
 * favorite collection and publishes a RefreshMessage; Apply reads the five flags back into the
 * boxes while _blockEventFired is set. Five visibility properties and FrameVisible let callers
 * hide single checkboxes or the whole frame; each toggle setter reapplies all five visibilities at
 * once through Refresh.
 */
using System;
using A;
using App.Bindings;
using d;
using WELBETOR.RalreRio.Stairs.Favorites;
using k;
using L;
using TFlex.Dialogs;
using OptionState = App.Utilities.Polarity;
using StepsConfig = global::Stairs.Favorites.GridVariables;

namespace StairsFavorites
{
	internal class StraightStairsFavoriteEditor : FavoriteControlBase
	{
		private readonly FavoriteCollection _collection;

		private readonly StepsConfig _stepsConfig;

		private readonly EventBus _eventBus;

		/// <summary>
		/// True only inside Apply, so check states set from the configuration do not trigger a save
		/// or a refresh.
		/// </summary>
		private bool _blockEventFired;

		private FrameControl _frame;

		private bool _frameVisible;

		private ToggleControl _applyCheckbox;

		private ToggleControl _offsetTopCheckbox;

		private ToggleControl _offsetBottomCheckbox;

		private ToggleControl _offsetDirectTopCheckbox;

		private ToggleControl _offsetDirectBottomCheckbox;

		/// <summary>
		/// Backing flags of the five visibility properties, in checkbox order: apply, offset top,
		/// offset bottom, direct top, direct bottom.
		/// </summary>
		private bool _visibility;

		private bool _shouldCheckBoxOffsetTop;

		private bool _shouldCheckBoxOffsetBottom;

		private bool _shouldCheckBoxOffsetDirectTop;

		private bool _shouldCheckBoxOffsetDirectBottom;

		private readonly BaseControl _content;

		private EventHandler<ChangeEventArgs> _changed;

		public bool FirstToggleVisible
		{
			get
			{
				return _visibility;
			}
			set
			{
				_visibility = value;
				// Refresh writes all five flags to their checkboxes, which the constructor has
				// already created.
				Refresh();
			}
		}

		public bool SecondToggleVisible
		{
			get
			{
				return _shouldCheckBoxOffsetTop;
			}
			set
			{
				_shouldCheckBoxOffsetTop = value;
				Refresh();
			}
		}

		public bool ThirdToggleVisible
		{
			get
			{
				return _shouldCheckBoxOffsetBottom;
			}
			set
			{
				_shouldCheckBoxOffsetBottom = value;
				Refresh();
			}
		}

		public bool FourthToggleVisible
		{
			get
			{
				return _shouldCheckBoxOffsetDirectTop;
			}
			set
			{
				_shouldCheckBoxOffsetDirectTop = value;
				Refresh();
			}
		}

		public bool FifthToggleVisible
		{
			get
			{
				return _shouldCheckBoxOffsetDirectBottom;
			}
			set
			{
				_shouldCheckBoxOffsetDirectBottom = value;
				Refresh();
			}
		}

		public bool FrameVisible
		{
			get
			{
				return _frameVisible;
			}
			set
			{
				_frameVisible = value;
				// Unlike the toggle setters this writes straight to the frame, which
				// CreateGroupControl created in the constructor.
				_frame.IsVisible = _frameVisible;
			}
		}

		public StraightStairsFavoriteEditor(FavoriteCollection collection, StepsConfig stepsConfig, EventBus eventBus, FavoriteEditorContext<StraightStairsFavoriteItemPayload> context)
			: base(context)
		{
			_collection = collection;
			_stepsConfig = stepsConfig;
			_eventBus = eventBus;
			// The flags must be true before _content is built, because createCheckBoxesGrid calls
			// Refresh, which reads them; left at false every checkbox would start hidden.
			_frameVisible = true;
			_visibility = true;
			_shouldCheckBoxOffsetTop = true;
			_shouldCheckBoxOffsetBottom = true;
			_shouldCheckBoxOffsetDirectTop = true;
			_shouldCheckBoxOffsetDirectBottom = true;
			_content = CreateGroupControl();
			_blockEventFired = false;
		}

		private FrameControl CreateGroupControl()
		{
			GridControl child = createCheckBoxesGrid();
			_frame = new FrameControl
			{
				AutoAddLabelColon = true,
				HeaderText = Labels.AdditionalAlignmentEndsGroupHeaderText()
			};
			_frame.Children.Add(child);
			return _frame;
		}

		private GridControl createCheckBoxesGrid()
		{
			_applyCheckbox = makeCheckbox(Labels.AdditionalAlignmentEndsGroupDescriptionT(), onApplyCheckboxChecked);
			_offsetTopCheckbox = makeCheckbox(Labels.AdditionalAlignmentEndsGroupDescriptionA(), onOffsetTopCheckboxChecked);
			_offsetBottomCheckbox = makeCheckbox(Labels.AdditionalAlignmentEndsGroupDescriptionB(), onOffsetBottomCheckboxChecked);
			_offsetDirectTopCheckbox = makeCheckbox(Labels.AdditionalAlignmentEndsGroupDescriptionAd(), onOffsetDirectTopCheckboxChecked);
			_offsetDirectBottomCheckbox = makeCheckbox(Labels.AdditionalAlignmentEndsGroupDescriptionBd(), onOffsetDirectBottomCheckboxChecked);
			// Called only after all five checkboxes exist, since it sets the visibility of each.
			Refresh();
			GridControl gridControl = new GridControl();
			// Five rows and one column; the row index follows the order of the First to Fifth
			// visibility properties.
			gridControl.SetDimensions(5, 1);
			gridControl.SetControl(0, 0, _applyCheckbox);
			gridControl.SetControl(1, 0, _offsetTopCheckbox);
			gridControl.SetControl(2, 0, _offsetBottomCheckbox);
			gridControl.SetControl(3, 0, _offsetDirectTopCheckbox);
			gridControl.SetControl(4, 0, _offsetDirectBottomCheckbox);
			return gridControl;
		}

		private ToggleControl makeCheckbox(string text, EventHandler<CheckedChangedEventArgs> eventHandler)
		{
			ToggleControl toggleControl = new ToggleControl
			{
				Text = text,
				Type = ToggleControlType.CheckBox
			};
			// The handler is attached at creation and no check state is set here; Apply sets the
			// states from the configuration.
			toggleControl.CheckedChanged += eventHandler;
			return toggleControl;
		}

		private void Refresh()
		{
			_applyCheckbox.IsVisible = FirstToggleVisible;
			_offsetTopCheckbox.IsVisible = SecondToggleVisible;
			_offsetBottomCheckbox.IsVisible = ThirdToggleVisible;
			_offsetDirectTopCheckbox.IsVisible = FourthToggleVisible;
			_offsetDirectBottomCheckbox.IsVisible = FifthToggleVisible;
		}

		private void onApplyCheckboxChecked(object sender, CheckedChangedEventArgs e)
		{
			if (!_blockEventFired)
			{
				// The flag is first set to Undefined and only overwritten when the box is not
				// indeterminate, so an indeterminate box leaves Undefined in the configuration
				// without saving or publishing.
				_stepsConfig.CalculationTypes = OptionState.Undefined;
				if (_applyCheckbox.CheckState != CheckState.Indeterminate)
				{
					_stepsConfig.CalculationTypes = ((_applyCheckbox.CheckState == CheckState.Checked) ? OptionState.On : OptionState.Off);
					SaveToFavorite(_collection);
					_eventBus.Publish(this, new RefreshMessage());
				}
			}
		}

		private void onOffsetTopCheckboxChecked(object sender, CheckedChangedEventArgs e)
		{
			if (!_blockEventFired)
			{
				// Same pattern as the apply checkbox, for CalculationParamsWidth.
				_stepsConfig.CalculationParamsWidth = OptionState.Undefined;
				if (_offsetTopCheckbox.CheckState != CheckState.Indeterminate)
				{
					_stepsConfig.CalculationParamsWidth = ((_offsetTopCheckbox.CheckState == CheckState.Checked) ? OptionState.On : OptionState.Off);
					SaveToFavorite(_collection);
					_eventBus.Publish(this, new RefreshMessage());
				}
			}
		}

		private void onOffsetBottomCheckboxChecked(object sender, CheckedChangedEventArgs e)
		{
			if (!_blockEventFired)
			{
				// Same pattern, for CalculationParamsWall.
				_stepsConfig.CalculationParamsWall = OptionState.Undefined;
				if (_offsetBottomCheckbox.CheckState != CheckState.Indeterminate)
				{
					_stepsConfig.CalculationParamsWall = ((_offsetBottomCheckbox.CheckState == CheckState.Checked) ? OptionState.On : OptionState.Off);
					SaveToFavorite(_collection);
					_eventBus.Publish(this, new RefreshMessage());
				}
			}
		}

		private void onOffsetDirectTopCheckboxChecked(object sender, CheckedChangedEventArgs e)
		{
			if (!_blockEventFired)
			{
				// Same pattern, for CalculationParamsWidthW.
				_stepsConfig.CalculationParamsWidthW = OptionState.Undefined;
				if (_offsetDirectTopCheckbox.CheckState != CheckState.Indeterminate)
				{
					_stepsConfig.CalculationParamsWidthW = ((_offsetDirectTopCheckbox.CheckState == CheckState.Checked) ? OptionState.On : OptionState.Off);
					SaveToFavorite(_collection);
					_eventBus.Publish(this, new RefreshMessage());
				}
			}
		}

		private void onOffsetDirectBottomCheckboxChecked(object sender, CheckedChangedEventArgs e)
		{
			if (!_blockEventFired)
			{
				// Same pattern, for CalculationParamsWallW.
				_stepsConfig.CalculationParamsWallW = OptionState.Undefined;
				if (_offsetDirectBottomCheckbox.CheckState != CheckState.Indeterminate)
				{
					_stepsConfig.CalculationParamsWallW = ((_offsetDirectBottomCheckbox.CheckState == CheckState.Checked) ? OptionState.On : OptionState.Off);
					SaveToFavorite(_collection);
					_eventBus.Publish(this, new RefreshMessage());
				}
			}
		}

		public override BaseControl CreateControl()
		{
			return _content;
		}

		/// <summary>
		/// Lock-free compare-and-swap add, retried until no other thread changed _changed in
		/// between.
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

		public override void Apply()
		{
			// Each flag is written into its box with the block set, so the CheckedChanged handlers
			// do not save the reload back.
			_blockEventFired = true;
			setCheckState(_applyCheckbox, _stepsConfig.CalculationTypes);
			setCheckState(_offsetTopCheckbox, _stepsConfig.CalculationParamsWidth);
			setCheckState(_offsetBottomCheckbox, _stepsConfig.CalculationParamsWall);
			setCheckState(_offsetDirectTopCheckbox, _stepsConfig.CalculationParamsWidthW);
			setCheckState(_offsetDirectBottomCheckbox, _stepsConfig.CalculationParamsWallW);
			_blockEventFired = false;
		}

		private void setCheckState(ToggleControl control, OptionState state)
		{
			// Only On maps to Checked; Off and Undefined both show Unchecked, so Apply never sets
			// an indeterminate state.
			control.CheckState = ((state == OptionState.On) ? CheckState.Checked : CheckState.Unchecked);
		}
	}
}

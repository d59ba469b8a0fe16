/*
 * Builds the editor for a straight-staircase favorite as a five-row grid: a list of platform
 * entries, a parameter preview, a direction panel, two step-mode checkboxes and a parameters
 * panel. Choosing a list row sets _currentEntry and _isAllSelected. The direction, select-all and
 * detail handlers use these to decide whether an edit goes to one entry or to all of them. Each
 * edit is written into the entries, the collection is saved and a RefreshMessage is published. The
 * preview is rebuilt from the current entry whenever the selection, the parameters or its loading
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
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
using ListEntry = global::Stairs.Favorites.StairPlatformSettings;
using FavoriteSelectionKind = App.Utilities.Tier;

namespace StairsFavorites
{
    internal class StraightStairsFavoriteControl : FavoriteControlBase
    {
        private readonly BaseControl _control;
        private EventHandler<ChangeEventArgs> _onValuesChanged;
        /// <summary>
        /// Raised only for the span of Apply. The handlers that write data return early while it is
        /// set, so refilling the list and panels does not write back into the favorites.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// True after construction, after Apply, or when list row -1 is chosen. In that mode
        /// direction and detail edits go to every entry and both step checkboxes stay enabled.
        /// </summary>
        private bool _isAllSelected;
        /// <summary>
        /// The entry shown in the panels and the preview. In the all-entries mode it is the first
        /// list entry.
        /// </summary>
        private ListEntry _currentEntry;
        private readonly ServiceLocator _k;
        private SelectionListPanel _selectionList;
        private StairsPreviewControl _preview;
        private StraightStairsPanel _stairsPanel;
        private StairsParametersPanel _parametersPanel;
        private ToggleControl _prevStepsControl;
        private ToggleControl _nextStepsControl;
        private readonly EventBus _eventBus;
        private readonly FavoriteCollection _favorites;
        /// <summary>
        /// Taken from Entries, not ListEntries, once in the constructor. The step checkboxes clear
        /// its below or above flag when the matching option is switched on.
        /// </summary>
        private readonly FavoriteEntry _firstEntry;

        public override BaseControl CreateControl()
        {
            return _control;
        }

        public override void AddChangedHandler(EventHandler<ChangeEventArgs> e)
        {
            _onValuesChanged += e;
        }

        public override void RemoveChangedHandler(EventHandler<ChangeEventArgs> e)
        {
            _onValuesChanged -= e;
        }

        private readonly ParameterBuilder _parameterBuilder = new ParameterBuilder();
        
        /// <summary>
        /// favorites.Entries must hold at least one item, or First() throws
        /// InvalidOperationException. The fields must be assigned before
        /// CreateDynamicParamsControl, which reads _favorites and _k.
        /// </summary>
        public StraightStairsFavoriteControl(ServiceLocator k, FavoriteCollection favorites, FavoriteEditorContext<StraightStairsFavoriteItemPayload> f)
            : base(f)
        {
            _k = k;
            _favorites = favorites;
            _firstEntry = favorites.Entries.First();
            _eventBus = k.Get<EventBus>();
            _control = CreateDynamicParamsControl();
        }

        /// <summary>
        /// Reloads the list and resets to the all-entries mode on the first entry. The panels are
        /// refilled under _isUpdating so their events are ignored, and the preview is rebuilt once
        /// after the flag is lowered.
        /// </summary>
        public override void Apply()
        {
            _isUpdating = true;
            _selectionList.SetItems(_favorites.ListEntries());
            _isAllSelected = true;
            _currentEntry = _favorites.ListEntries().First();
            _stairsPanel.SetPlatform(_currentEntry);
            _parametersPanel.SetPlatform(_currentEntry);
            _stairsPanel.Apply();
            _parametersPanel.Apply();
            UpdateToggleControls();
            _isUpdating = false;
            UpdatePreview();
        }

        private BaseControl CreateDynamicParamsControl()
        {
            var grouper = new GridControl();
            // Five rows in one column, filled top to bottom: list, preview frame, direction panel,
            // step checkboxes, parameters panel.
            grouper.SetDimensions(5, 1);
            _selectionList = new SelectionListPanel(_favorites.ListEntries());
            _selectionList.AddChangedListener(new EventHandler(OnSelectionChanged));

            grouper.SetControl(0, 0, _selectionList.Grid);
            // CreateCaptionControl assigns _preview, so UpdatePreview has a target from here on.
            grouper.SetControl(1, 0, CreateCaptionControl());

            _stairsPanel = new StraightStairsPanel(favoriteSource);
            _stairsPanel.AddChangedHandler(new EventHandler<PlatformSelectionArgs>(OnPlatformChanged));

            grouper.SetControl(2, 0, _stairsPanel.CreateControl());

            GridControl modeControl = CreateModeControl();
            grouper.SetControl(3, 0, modeControl);

            ListEntry firstEntry = _favorites.ListEntries().First();
            // The panel gets both the first list entry and the first entry of Entries.
            _parametersPanel = new StairsParametersPanel(_k, firstEntry, _firstEntry,
                StringTable.Text254(), _parameterBuilder, favoriteSource);

            _parametersPanel.AddChangedHandler(new EventHandler<SelectAllEventArgs>(OnSelectAll));
            _parametersPanel.AddChangedHandler(new EventHandler<DetailChangedEventArgs>(OnDetailChanged));
            _parametersPanel.AddChangedHandler(new EventHandler(OnParametersChanged));

            grouper.SetControl(4, 0, _parametersPanel.CreateControl());

            // Starts in the same state Apply leaves behind. UpdateToggleControls needs the
            // checkboxes created by CreateModeControl above, so this must come after it.
            _isAllSelected = true;
            _currentEntry = firstEntry;
            _stairsPanel.SetPlatform(_currentEntry);
            _parametersPanel.SetPlatform(_currentEntry);
            UpdateToggleControls();

            return grouper;
        }

        private FrameControl CreateCaptionControl()
        {
            _preview = CreatePreviewControl();

            var frameControl = new FrameControl();
            frameControl.Orientation = GroupControlOrientation.Vertical;
            frameControl.HorizontalAlignment = HorizontalAlignment.Left;
            frameControl.HeaderText = Labels.ParametersSupplementedWithDefaultValues();
            frameControl.AutoAddLabelColon = true;
            frameControl.Children.Add(_preview.Control());
            return frameControl;
        }

        private StairsPreviewControl CreatePreviewControl()
        {
            ListEntry firstEntry = _favorites.ListEntries().First();
            // The initial preview items come from the first list entry with no extra change items.
            ChangeItem[] items = _parameterBuilder.CreateItems(firstEntry, Array.Empty<ChangeItem>());
            var preview = new StairsPreviewControl(FavoriteOptionCatalog.StairsPreview, StringTable.Text213(), items);
            preview.AddLoadedHandler(new System.Windows.RoutedEventHandler(OnPreviewLoaded));
            return preview;
        }

        /// <summary>
        /// Rebuilds the preview from the current entry once the preview control has loaded.
        /// </summary>
        private void OnPreviewLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            UpdatePreview();
        }

        private GridControl CreateModeControl()
        {
            _prevStepsControl = CreateModeToggleControl(
                Labels.StepsBelow(), 
                _favorites.StepsBelowOption().Value(),
                new EventHandler<CheckedChangedEventArgs>(OnPrevStepsControlCheckedChanged));

            _nextStepsControl = CreateModeToggleControl(
                Labels.StepsAbove(),
                _favorites.StepsAboveOption().Value(),
                new EventHandler<CheckedChangedEventArgs>(OnNextStepsControlCheckedChanged));

            var control = new GridControl();
            control.SetDimensions(1, 2);
            // The below checkbox takes a quarter of the width and the above checkbox the remaining
            // three quarters.
            control.WidthRatios[0] = 0.25;
            control.WidthRatios[1] = 0.75;
            control.SetControl(0, 0, _prevStepsControl);
            control.SetControl(0, 1, _nextStepsControl);
            return control;
        }

        private ToggleControl CreateModeToggleControl(
            string value,
            bool isChecked,
            EventHandler<CheckedChangedEventArgs> onCheckedChanged)
        {
            var control = new ToggleControl();
            control.Type = ToggleControlType.CheckBox;
            control.Text = value;
            // Each checkbox starts from its collection-wide option, not from any single entry.
            control.CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
            control.CheckedChanged += onCheckedChanged;
            return control;
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (_isUpdating)
                return;

            IReadOnlyList<int> selectedRows = _selectionList.SelectedRows;
            // An empty selection leaves the current entry and mode unchanged.
            if (selectedRows.Count == 0)
                return;

            int selectedIndex = selectedRows[0];
            // Index -1 is treated as the all-entries choice: the first entry is shown and later
            // edits fan out to every entry.
            if (selectedIndex == -1)
            {
                _isAllSelected = true;
                _currentEntry = _favorites.ListEntries().First();
            }
            else
            {
                _isAllSelected = false;
                // ElementAtOrDefault gives null for an index past the end, for example index 5
                // with three entries. The panels then keep their old entry, and the single-entry
                // branches of the handlers are skipped.
                _currentEntry = _favorites.ListEntries().ElementAtOrDefault(selectedIndex);
            }

            if (_currentEntry != null)
            {
                _stairsPanel.SetPlatform(_currentEntry);
                _parametersPanel.SetPlatform(_currentEntry);
                UpdateToggleControls();
                UpdatePreview();
            }
        }

        private void OnPlatformChanged(object sender, PlatformSelectionArgs e)
        {
            if (_isUpdating)
                return;

            // The new direction goes to every entry in the all-entries mode and to the current
            // entry otherwise.
            if (_isAllSelected)
            {
                foreach (ListEntry entry in _favorites.ListEntries())
                    entry.SetDirection(e.GetDirection());
            }
            else if (_currentEntry != null)
            {
                _currentEntry.SetDirection(e.GetDirection());
            }

            // The parameters panel is given the current entry again after its direction changes.
            if (_currentEntry != null)
                _parametersPanel.SetPlatform(_currentEntry);

            // Saves, notifies subscribers, then redraws the list rows so they show the changed
            // entries.
            SaveToFavorite(_favorites);
            _eventBus.Publish(this, new RefreshMessage());
            _selectionList.RefreshRows(_favorites.ListEntries());
        }

        private void OnSelectAll(object sender, SelectAllEventArgs e)
        {
            if (_isUpdating)
                return;

            // Only in the all-entries mode, every entry after the first copies the first. For
            // example, with three entries, entries 2 and 3 take entry 1's values. The save and
            // refresh still run in the single-entry mode.
            if (_isAllSelected)
            {
                ListEntry firstEntry = _favorites.ListEntries().First();
                foreach (ListEntry entry in _favorites.ListEntries().Skip(1))
                    entry.CopyFrom(firstEntry);
            }

            SaveToFavorite(_favorites);
            _eventBus.Publish(this, new RefreshMessage());
            _selectionList.RefreshRows(_favorites.ListEntries());
        }

        private void OnDetailChanged(object sender, DetailChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            // Same fan-out rule as direction, but the list rows are not redrawn here.
            if (_isAllSelected)
            {
                foreach (ListEntry entry in _favorites.ListEntries())
                    entry.SetDetail(e.Detail());
            }
            else if (_currentEntry != null)
            {
                _currentEntry.SetDetail(e.Detail());
            }

            SaveToFavorite(_favorites);
            _eventBus.Publish(this, new RefreshMessage());
        }

        /// <summary>
        /// The check states always mirror the collection-wide options. Enabling depends on the
        /// selection: all entries enables both; Bottom enables only below; Top enables only above;
        /// Middle enables neither. Any other kind keeps the previous enabled states.
        /// </summary>
        private void UpdateToggleControls()
        {
            if (_currentEntry == null)
                return;

            _prevStepsControl.CheckState = _favorites.StepsBelowOption().Value() ? CheckState.Checked : CheckState.Unchecked;
            _nextStepsControl.CheckState = _favorites.StepsAboveOption().Value() ? CheckState.Checked : CheckState.Unchecked;

            if (_isAllSelected)
            {
                _prevStepsControl.IsEnabled = true;
                _nextStepsControl.IsEnabled = true;
                return;
            }

            if (_currentEntry.SelectionKind == FavoriteSelectionKind.Bottom)
            {
                _prevStepsControl.IsEnabled = true;
                _nextStepsControl.IsEnabled = false;
                return;
            }

            if (_currentEntry.SelectionKind == FavoriteSelectionKind.Top)
            {
                _prevStepsControl.IsEnabled = false;
                _nextStepsControl.IsEnabled = true;
                return;
            }

            if (_currentEntry.SelectionKind == FavoriteSelectionKind.Middle)
            {
                _prevStepsControl.IsEnabled = false;
                _nextStepsControl.IsEnabled = false;
            }
        }

        private void OnPrevStepsControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            var paramAttributeName = LayoutConstants.PrevStepsControl;
            var notifyArgs = CreateChangeInfo(e, paramAttributeName);

            // Listeners are told of the change before the option itself is updated from the new
            // check state.
            _onValuesChanged?.Invoke(this, new ChangeEventArgs(notifyArgs));
            _favorites.StepsBelowOption().SetValue(e.Arg == CheckState.Checked);

            // Switching the option on clears the first entry's below flag. Recalculate then runs
            // before the collection is saved.
            if (_favorites.StepsBelowOption().Value())
            {
                _firstEntry.SetBelowFlag(false);
            }

            _favorites.Recalculate();
            SaveToFavorite(_favorites);
            _eventBus.Publish(this, new RefreshMessage());
        }

        private void OnNextStepsControlCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_isUpdating)
                return;

            var paramAttributeName = LayoutConstants.NextStepsControl;
            var notifyArgs = CreateChangeInfo(e, paramAttributeName);

            _onValuesChanged?.Invoke(this, new ChangeEventArgs(notifyArgs));
            _favorites.StepsAboveOption().SetValue(e.Arg == CheckState.Checked);

            // Mirrors the below-steps handler, for the above option and flag.
            if (_favorites.StepsAboveOption().Value())
            {
                _firstEntry.SetAboveFlag(false);
            }

            _favorites.Recalculate();
            SaveToFavorite(_favorites);
            _eventBus.Publish(this, new RefreshMessage());
        }

        /// <summary>
        /// Encodes the check state as a single change item: 0 for Unchecked and 1 for any other
        /// state.
        /// </summary>
        private ChangeInfo CreateChangeInfo(CheckedChangedEventArgs e, 
            string paramAttributeName)
        {
            var item = new ChangeItem(paramAttributeName, 1d);
            if (e.Arg == CheckState.Unchecked)
            {
                item = new ChangeItem(paramAttributeName, 0d);
            }

            return new ChangeInfo(StringTable.Text205(), new[] { item });
        }

        /// <summary>
        /// Parameter edits only rebuild the preview here. The handler does not check _isUpdating,
        /// so it also runs during Apply.
        /// </summary>
        private void OnParametersChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        private void UpdatePreview()
        {
            // _preview is null until CreateCaptionControl has run, and _currentEntry can be null
            // after an out-of-range selection. In either case nothing is drawn.
            if (_preview == null || _currentEntry == null)
                return;

            _preview.Update(_parameterBuilder.Build(_currentEntry, Array.Empty<ChangeItem>()));
        }
    }
}

/*
 * Builds a four-column run list inside a one-cell grid and turns the user's row selection into run
 * indices for listeners. Rows 0, 1 and 2 are fixed (summary, first run, last run), and regular
 * runs follow from row 3, numbered from 1. The constructor lays the rows out, SetItems rebuilds
 * the regular rows, and RefreshRows rewrites cell text in place. The control's SelectionChanged
 * goes to OnSelectionChanged, which stores the selection and raises the panel's own change event.
 * _isSettingSelectedList is set around the class's own row and selection updates so the handler
 * ignores them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using L;
using Resources;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;
using ListEntry = global::Stairs.Favorites.StairPlatformSettings;
using FavoriteSelectionKind = App.Utilities.Tier;
using ItemKind = App.Utilities.ProfileShape;

namespace App.Bindings
{
    internal sealed class SelectionListPanel
    {
        /// <summary>
        /// Value reported for the summary row, since row 0 minus one is -1.
        /// </summary>
        public const int NoSelection = -1;
        private readonly GridControl _selectRunGridControl;
        private readonly SimpleListControl _selectRunListControl;
        /// <summary>
        /// Current selection as row index minus one. OnSelectionChanged rebuilds it, and SetItems
        /// resets it to just NoSelection.
        /// </summary>
        private readonly List<int> _selectedRunNumbers;
        /// <summary>
        /// True while this class changes the list's rows or selection itself. While it is set,
        /// OnSelectionChanged returns early, so those changes neither rewrite _selectedRunNumbers
        /// nor raise _selectionChanged.
        /// </summary>
        private bool _isSettingSelectedList;
        private EventHandler _selectionChanged;
        private readonly string _columnHeader1 = Labels.RunNumberColumnHeader;
        private readonly string _columnHeader2 = Labels.RunTypeColumnHeader;
        private readonly string _columnHeader3 = Labels.AppliedCurveSideColumnHeader;
        private readonly string _columnHeader4 = Labels.IsInterSpanColumnHeader;

        public SelectionListPanel(IEnumerable<ListEntry> runs)
        {
            // Starts with NoSelection (-1), which stands for the summary row; SetItems restores the
            // same state.
            _selectedRunNumbers = new List<int>() {NoSelection};
            // The list is built before the grid that wraps it, and the handler is attached last,
            // once both controls exist.
            _selectRunListControl = CreateSelectRunsControl(runs);
            _selectRunGridControl = CreateGridControl(_selectRunListControl);
            SubscribeToSelectionChanged();
        }

        public GridControl Grid
        {
            get { return _selectRunGridControl; }
        }

        public bool IsVisible
        {
            get { return _selectRunGridControl.IsVisible; }
            set { _selectRunGridControl.IsVisible = value; }
        }

        /// <summary>
        /// These values are list row indices minus one, not raw row indices; the summary row,
        /// alone or forced, gives NoSelection (-1).
        /// </summary>
        public IReadOnlyList<int> SelectedRows
        {
            // This is a read-only wrapper over the live list, so a held reference sees later
            // selection changes.
            get { return _selectedRunNumbers.AsReadOnly(); }
        }

        public void AddChangedListener(EventHandler handler)
        {
            // Lock-free add: read the current delegate, build a new combined one, and swap it in
            // only if the field still holds the value read. If another thread changed it
            // meanwhile, CompareExchange returns the newer value and the loop retries with it, so
            // no concurrent add or remove is lost.
            EventHandler exchange = _selectionChanged;
            EventHandler comparand;
            do
            {
                comparand = exchange;
                EventHandler value = (EventHandler)Delegate.Combine(comparand, handler);
                exchange = Interlocked.CompareExchange(ref _selectionChanged, value, comparand);
            } while ((object)exchange != (object)comparand);
        }

        public void RemoveChangedListener(EventHandler handler)
        {
            // Uses the same compare-and-swap retry as AddChangedListener, with Delegate.Remove.
            // Removing a handler that isn't subscribed leaves the invocation list unchanged.
            EventHandler exchange = _selectionChanged;
            EventHandler comparand;
            do
            {
                comparand = exchange;
                EventHandler value = (EventHandler)Delegate.Remove(comparand, handler);
                exchange = Interlocked.CompareExchange(ref _selectionChanged, value, comparand);
            } while ((object)exchange != (object)comparand);
        }

        public void SetItems(IEnumerable<ListEntry> runs)
        {
            // Set before clearing the selection and removing rows, so OnSelectionChanged ignores
            // any selection events they cause.
            _isSettingSelectedList = true;
            _selectRunListControl.SelectedRows.Clear();

            // Rows 0 to 2 are kept, and their text is not refreshed here; only regular run rows
            // from index 3 on are removed and re-added.
            int runStartRowIndex = 3;
            if (_selectRunListControl.RowCount > runStartRowIndex)
            {
                _selectRunListControl.RemoveRows(runStartRowIndex, _selectRunListControl.RowCount - runStartRowIndex);
            }

            // A null sequence counts as empty, which leaves only the three fixed rows.
            List<ListEntry> runsList = runs != null ? runs.ToList() : new List<ListEntry>();
            List<ListEntry> runsWithoutSummary = runsList.Where(run => run.SelectionKind == FavoriteSelectionKind.Regular).ToList();
            // Numbering starts at 1, so with two regular runs, rows 3 and 4 read run 1 and run 2.
            for (int i = 1; i <= runsWithoutSummary.Count; i++)
            {
                _selectRunListControl.AddRow(CreateRunRow(GetRunNumberText(i), runsWithoutSummary[i - 1]));
            }

            // Selection returns to the summary row and SelectedRows is reset to match before the
            // flag is cleared, so no change event is raised for this reset.
            _selectRunListControl.SelectedRows.Add(0);
            _selectedRunNumbers.Clear();
            _selectedRunNumbers.Add(NoSelection);
            _isSettingSelectedList = false;
        }

        public void RefreshRows(IEnumerable<ListEntry> runs)
        {
            // Rewrites existing rows without adding or removing any, so regular run i goes to row
            // 3 + i of the layout already built by the constructor or SetItems.
            _isSettingSelectedList = true;
            List<ListEntry> runList = runs != null ? runs.ToList() : new List<ListEntry>();
            ListEntry firstRun = runList.FirstOrDefault(run => run.SelectionKind == FavoriteSelectionKind.First);
            ListEntry lastRun = runList.FirstOrDefault(run => run.SelectionKind == FavoriteSelectionKind.Last);
            List<ListEntry> runsWithoutSummary = runList.Where(run => run.SelectionKind == FavoriteSelectionKind.Regular).ToList();
            // The summary row shows the first entry of any kind, not the first regular one. With
            // an empty list it is null and the row shows placeholders.
            ListEntry firstRunsWithoutSummary = runList.FirstOrDefault();
            _selectRunListControl.SetRowContent(0, CreateRunRow(
                Labels.SummaryRowHeader, firstRunsWithoutSummary));
            _selectRunListControl.SetRowContent(1, CreateRunRow(
                Labels.FirstRun, firstRun));
            _selectRunListControl.SetRowContent(2, CreateRunRow(
                Labels.LastRun, lastRun));
            for (int i = 0; i < runsWithoutSummary.Count; i++)
            {
                _selectRunListControl.SetRowContent(3 + i, CreateRunRow(GetRunNumberText(i + 1), runsWithoutSummary[i]));
            }
            _isSettingSelectedList = false;
        }

        private SimpleListControl CreateSelectRunsControl(IEnumerable<ListEntry> runs)
        {
            List<ListEntry> runList = runs != null ? runs.ToList() : new List<ListEntry>();
            ListEntry firstRun = runList.FirstOrDefault(run => run.SelectionKind == FavoriteSelectionKind.First);
            ListEntry lastRun = runList.FirstOrDefault(run => run.SelectionKind == FavoriteSelectionKind.Last);
            List<ListEntry> runsWithoutSummary = runList.Where(run => run.SelectionKind == FavoriteSelectionKind.Regular).ToList();
            ListEntry firstRunsWithoutSummary = runList.FirstOrDefault();
            // Three fixed rows plus one per regular run: two regular runs give 5 rows, with the
            // runs at rows 3 and 4 through 2 + i.
            int rowCount = 3 + runsWithoutSummary.Count;
            SimpleListControl selectRunControl = new SimpleListControl(StringTable.Text229, rowCount, 4);
            selectRunControl.SetHeader(0, _columnHeader1);
            selectRunControl.SetHeader(1, _columnHeader2);
            selectRunControl.SetHeader(2, _columnHeader3);
            selectRunControl.SetHeader(3, _columnHeader4);
            selectRunControl.SetRowContent(0, CreateRunRow(
                Labels.SummaryRowHeader, firstRunsWithoutSummary));
            selectRunControl.SetRowContent(1, CreateRunRow(
                Labels.FirstRun, firstRun));
            selectRunControl.SetRowContent(2, CreateRunRow(
                Labels.LastRun, lastRun));
            for (int i = 1; i <= runsWithoutSummary.Count; i++)
            {
                ListEntry run = runsWithoutSummary[i - 1];
                selectRunControl.SetRowContent(2 + i, CreateRunRow(GetRunNumberText(i), run));
            }

            // The width shares sum to 1.0 (0.25 + 0.20 + 0.20 + 0.35), which gives the IsInterSpan
            // column the widest share.
            selectRunControl.SetWidthCoefficients(new List<double>() { 0.25, 0.20, 0.20, 0.35 });
            selectRunControl.LockBehavior = ControlLockBehavior.FromColumn;
            selectRunControl.MinHeight = 50;
            return selectRunControl;
        }

        private static List<object> CreateRunRow(string name, ListEntry run)
        {
            // Without an entry (no First or Last run, or an empty list for the summary row), the
            // label is followed by three placeholder cells, so every row keeps four columns.
            if (run is null)
            {
                return new List<object>() { name, StringTable.Text203(), StringTable.Text203(),
                    StringTable.Text203() };
            }
            // Column order here is kind, applied curve side, then IsInterSpan text, which is the
            // header order for columns 2 and 3.
            return new List<object>() { name, global::c.Converter.Map(run.Kind), CreateAppliedCurveSideText(run), CreateIsInterSpanText(run) };
        }

        private static string CreateIsInterSpanText(ListEntry run)
        {
            // Radial items show a fixed text instead of a mapped item name.
            if (run.Kind == ItemKind.Radial)
            {
                return StringTable.Text232;
            }

            return global::c.Converter.Map(run.ItemName);
        }

        private static string CreateAppliedCurveSideText(ListEntry run)
        {
            // Radial items format only FirstValue. Every other kind formats FirstValue and
            // SecondValue, each cast to int.
            if (run.Kind == ItemKind.Radial)
            {
                return string.Format(StringTable.Text230, (int)run.FirstValue.Value);
            }
            return string.Format(StringTable.Text231, (int)run.FirstValue.Value, (int)run.SecondValue.Value);
        }

        private static GridControl CreateGridControl(SimpleListControl selectRunControl)
        {
            // A one-by-one grid whose only cell holds the list, with auto height on its single
            // row.
            GridControl gridControl = new GridControl(StringTable.Text233, 1, 1);
            gridControl.SetControl(0, 0, selectRunControl);
            gridControl.SetAutoHeight(0);
            return gridControl;
        }

        private static string GetRunNumberText(int runNumber)
        {
            return string.Format(CultureInfo.CurrentCulture, Labels.RunNumberText, runNumber);
        }

        private void SubscribeToSelectionChanged()
        {
            _selectRunListControl.SelectionChanged += OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, ListControlSelectionChangedEventArgs e)
        {
            // Ignores events caused by this class's own row or selection updates.
            if (_isSettingSelectedList)
            {
                return;
            }

            // A multi-selection that includes the summary row collapses to that row alone. For
            // example, selecting rows 0 and 4 resets the control to row 0 and records just
            // NoSelection.
            bool isSelectedFixedRow = false;
            if (_selectRunListControl.SelectedRows.Count > 1)
            {
                foreach (int selectedRowNumber in _selectRunListControl.SelectedRows)
                {
                    if (selectedRowNumber == 0)
                    {
                        isSelectedFixedRow = true;
                        // Passes false so that only one change event is raised, at the end of this
                        // handler. The flag set inside makes any selection event from the reset
                        // return early.
                        SetSelectedRuns(false);
                        break;
                    }
                }
            }

            _selectedRunNumbers.Clear();
            if (isSelectedFixedRow)
            {
                _selectedRunNumbers.Add(NoSelection);
            }
            else
            {
                foreach (int selectedRowNumber in _selectRunListControl.SelectedRows)
                {
                    // Each row index shifts down by one: summary row 0 gives -1, first-run row 1
                    // gives 0, last-run row 2 gives 1, and run 1 at row 3 gives 2.
                    _selectedRunNumbers.Add(selectedRowNumber - 1);
                }
            }

            // Listeners get the control's own sender and arguments after SelectedRows has been
            // updated.
            _selectionChanged?.Invoke(sender, e);
        }

        private void SetSelectedRuns(bool invokeEvent)
        {
            // Saves and restores the previous flag value instead of clearing it, so a caller that
            // had already set it still has it set afterwards.
            bool isSettingSelectedList = _isSettingSelectedList;
            _isSettingSelectedList = true;
            _selectRunListControl.SelectedRows.Clear();
            _selectRunListControl.SelectedRows.Add(0);
            _isSettingSelectedList = isSettingSelectedList;
            if (!invokeEvent)
            {
                return;
            }
            // When requested, the event is raised with the list control as sender and empty
            // arguments.
            _selectionChanged?.Invoke(_selectRunListControl, EventArgs.Empty);
        }
    }
}

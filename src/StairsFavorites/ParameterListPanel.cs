/*
 * Keeps a two-column selection table of favourite values, with an "all" row on top, wrapped in a
 * one-cell grid for a dialog. It turns the control's selected rows into zero-based value indices,
 * storing NoSelection when the "all" row is chosen, and passes selection changes on to registered
 * listeners. A guard flag makes the selection handler ignore events caused by the class's own row
 * and selection updates. SetItems rebuilds the rows and resets the selection, while RefreshRows
 * rewrites values in place when the count is unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using App.Bindings;
using L;
using Resources;
using TFlex.Dialogs;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;

namespace StairsFavorites
{
    /// <summary>
    /// Table of favourite values: row 0 is the "all" row and value rows start at row 1.
    /// </summary>
    internal sealed class ParameterListPanel
    {
        /// <summary>
        /// Row 0 minus one also gives -1, so picking the "all" row by hand and forcing it back give
        /// the same stored value.
        /// </summary>
        public const int NoSelection = -1;
        private readonly GridControl _selectMeasurementGridControl;
        private readonly SimpleListControl _selectMeasurementListControl;
        /// <summary>
        /// Holds row numbers minus one, or a single NoSelection. It can be empty if the control
        /// reports no selected rows.
        /// </summary>
        private readonly List<int> _selectedMeasurementNumbers;
        /// <summary>
        /// True while this class changes rows or selection itself, so that OnSelectionChanged
        /// ignores the events those changes raise.
        /// </summary>
        private bool _isSettingSelectedList;
        private EventHandler _selectionChanged;
        private readonly string _columnHeader1 = Labels.NumberColumnHeader;

        private readonly string _columnHeader2 =
            Labels.TypeColumnHeader;

        public ParameterListPanel(IEnumerable<FavoriteEntry> measurements)
        {
            // NoSelection (-1) stands for the "all" row rather than an empty selection.
            _selectedMeasurementNumbers = new List<int>() {NoSelection};
            // The list control must exist before the grid can wrap it, and subscribing last keeps
            // construction from reaching the handler.
            _selectMeasurementListControl = CreateSelectMeasurementsControl(measurements);
            _selectMeasurementGridControl = CreateGridControl(_selectMeasurementListControl);
            SubscribeToSelectionChanged();
        }

        public GridControl Grid
        {
            get { return _selectMeasurementGridControl; }
        }

        public bool IsVisible
        {
            get { return _selectMeasurementGridControl.IsVisible; }
            set { _selectMeasurementGridControl.IsVisible = value; }
        }

        public IReadOnlyList<int> SelectedRows
        {
            // AsReadOnly wraps the live list, so a caller holding the result sees later selection
            // changes.
            get { return _selectedMeasurementNumbers.AsReadOnly(); }
        }

        /// <summary>
        /// Lock-free add: CompareExchange stores the combined delegate only if the field still
        /// holds the one that was read, and otherwise retries with the newer value.
        /// </summary>
        public void AddChangedListener(EventHandler handler)
        {
            EventHandler exchange = _selectionChanged;
            EventHandler comparand;
            do
            {
                comparand = exchange;
                EventHandler value = (EventHandler)Delegate.Combine(comparand, handler);
                exchange = System.Threading.Interlocked.CompareExchange(ref _selectionChanged, value, comparand);
            } while ((object)exchange != (object)comparand);
        }

        /// <summary>
        /// Same retry loop with Delegate.Remove. Removing a handler that was never added leaves the
        /// delegate unchanged.
        /// </summary>
        public void RemoveChangedListener(EventHandler handler)
        {
            EventHandler exchange = _selectionChanged;
            EventHandler comparand;
            do
            {
                comparand = exchange;
                EventHandler value = (EventHandler)Delegate.Remove(comparand, handler);
                exchange = System.Threading.Interlocked.CompareExchange(ref _selectionChanged, value, comparand);
            } while ((object)exchange != (object)comparand);
        }

        public void SetItems(IEnumerable<FavoriteEntry> measurements)
        {
            _isSettingSelectedList = true;
            _selectMeasurementListControl.SelectedRows.Clear();
            int measurementStartRowIndex = 1;
            // Row 0 is kept and every value row is removed. With 4 rows, 3 rows are removed
            // starting at row 1; with only the "all" row, nothing is removed.
            if (_selectMeasurementListControl.RowCount > measurementStartRowIndex)
            {
                _selectMeasurementListControl.RemoveRows(measurementStartRowIndex, _selectMeasurementListControl.RowCount - measurementStartRowIndex);
            }

            // A null sequence is treated as empty, which leaves just the "all" row.
            List<FavoriteEntry> measurementList = measurements != null ? new List<FavoriteEntry>(measurements) : new List<FavoriteEntry>();
            // Adds one placeholder row per value; for 3 values the rows are 1 to 3, and their
            // contents are written below.
            for (int i = measurementStartRowIndex; i <= measurementList.Count; i++)
            {
                _selectMeasurementListControl.AddRow(new List<object>() { GetMeasurementNumberText(i), 0.0 });
            }

            // Row 0 holds 0.0 as a placeholder cell, not as a value.
            _selectMeasurementListControl.SetRowContent(0, new List<object>() { Labels.AllRowHeader, 0.0 });
            for (int i = 0; i < measurementList.Count; i++)
            {
                _selectMeasurementListControl.SetRowContent(i + 1, new List<object>() { GetMeasurementNumberText(i + 1), global::a.Formatter.Format(measurementList[i].Value) });
            }

            // Reselects row 0 and stores NoSelection, so the control and the stored list agree
            // before the guard is lifted.
            _selectMeasurementListControl.SelectedRows.Add(0);
            _selectedMeasurementNumbers.Clear();
            _selectedMeasurementNumbers.Add(NoSelection);
            _isSettingSelectedList = false;
            // Unlike the stair table, a rebuild tells listeners, after the guard is lifted, that
            // the selection is back to all.
            _selectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RefreshRows(IEnumerable<FavoriteEntry> measurements)
        {
            List<FavoriteEntry> measurementList = measurements != null ? new List<FavoriteEntry>(measurements) : new List<FavoriteEntry>();
            // One row per value plus the "all" row, so 3 values need 4 rows.
            int rowCount = 1 + measurementList.Count;
            // If the count changed, it falls back to a full rebuild, which also resets the
            // selection and raises the event.
            if (_selectMeasurementListControl.RowCount != rowCount)
            {
                SetItems(measurements);
                return;
            }

            // Rewrites the cells in place and leaves the current selection alone. No event is
            // raised on this path.
            _isSettingSelectedList = true;
            _selectMeasurementListControl.SetRowContent(0, new List<object>() { Labels.AllRowHeader, 0.0 });
            for (int i = 0; i < measurementList.Count; i++)
            {
                _selectMeasurementListControl.SetRowContent(i + 1, new List<object>() { GetMeasurementNumberText(i + 1), global::a.Formatter.Format(measurementList[i].Value) });
            }
            _isSettingSelectedList = false;
        }

        private SimpleListControl CreateSelectMeasurementsControl(IEnumerable<FavoriteEntry> measurements)
        {
            List<FavoriteEntry> measurementList = measurements != null ? new List<FavoriteEntry>(measurements) : new List<FavoriteEntry>();
            // One "all" row plus one row per value.
            int rowCount = 1 + measurementList.Count;
            // The control is created with all rows up front, so SetRowContent can fill each row
            // without AddRow.
            SimpleListControl selectMeasurementControl = new SimpleListControl(StringTable.Text234, rowCount, 2);
            selectMeasurementControl.SetHeader(0, _columnHeader1);
            selectMeasurementControl.SetHeader(1, _columnHeader2);
            selectMeasurementControl.SetRowContent(0, new List<object>() { Labels.AllRowHeader, 0.0 });
            for (int i = 1; i <= measurementList.Count; i++)
            {
                FavoriteEntry measurement = measurementList[i - 1];
                selectMeasurementControl.SetRowContent(i, new List<object>() { GetMeasurementNumberText(i), global::a.Formatter.Format(measurement.Value) });
            }

            // Splits the width between the number column and the value column.
            selectMeasurementControl.SetWidthCoefficients(new List<double>() { 0.55, 0.45 });
            selectMeasurementControl.LockBehavior = ControlLockBehavior.FromColumn;
            selectMeasurementControl.MinHeight = 50;
            return selectMeasurementControl;
        }

        private static GridControl CreateGridControl(SimpleListControl selectMeasurementControl)
        {
            // A 1x1 grid whose only cell is the list, with auto height on that row.
            GridControl gridControl = new GridControl(StringTable.Text235, 1, 1);
            gridControl.SetControl(0, 0, selectMeasurementControl);
            gridControl.SetAutoHeight(0);
            return gridControl;
        }

        private static string GetMeasurementNumberText(int measurementNumber)
        {
            // Numbers are 1-based and match the control row index, so value 0 is shown as number
            // 1.
            return string.Format(CultureInfo.CurrentCulture, Labels.NumberText, measurementNumber);
        }

        private void SubscribeToSelectionChanged()
        {
            _selectMeasurementListControl.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// Same rule as the stair table: the "all" row cannot be combined with other rows.
        /// </summary>
        private void OnSelectionChanged(object sender, ListControlSelectionChangedEventArgs e)
        {
            // Skips events raised while SetItems, RefreshRows or SetSelectedMeasurements change
            // the control.
            if (_isSettingSelectedList)
            {
                return;
            }
            bool isSelectedFixedRow = false;
            // Row 0 can only clash with other rows when more than one row is selected. For {0, 2},
            // the selection is forced back to {0} without a second event, and this same call then
            // reports it.
            if (_selectMeasurementListControl.SelectedRows.Count > 1)
            {
                foreach (int selectedRowNumber in _selectMeasurementListControl.SelectedRows)
                {
                    if (selectedRowNumber == 0)
                    {
                        isSelectedFixedRow = true;
                        SetSelectedMeasurements(false);
                        break;
                    }
                }
            }
            // The stored list is rebuilt from scratch on every accepted change, so it never keeps
            // indices from a past selection.
            _selectedMeasurementNumbers.Clear();
            if (isSelectedFixedRow)
            {
                // A forced "all" selection is stored as NoSelection.
                _selectedMeasurementNumbers.Add(NoSelection);
            }
            else
            {
                foreach (int selectedRowNumber in _selectMeasurementListControl.SelectedRows)
                {
                    // Selecting row 0 alone stores -1, the same as NoSelection; row 1 stores 0,
                    // the index of the first value.
                    _selectedMeasurementNumbers.Add(selectedRowNumber - 1);
                }
            }

            // Passes on the control's own sender and args, while SetItems sends this panel with
            // empty args.
            _selectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Restores the previous guard value instead of clearing it, so calls made during a rebuild
        /// stay silent.
        /// </summary>
        private void SetSelectedMeasurements(bool invokeEvent)
        {
            bool isSettingSelectedList = _isSettingSelectedList;
            _isSettingSelectedList = true;
            _selectMeasurementListControl.SelectedRows.Clear();
            _selectMeasurementListControl.SelectedRows.Add(0);
            _isSettingSelectedList = isSettingSelectedList;
            if (!invokeEvent)
            {
                return;
            }

            // Here the sender is the list control and the args are empty.
            _selectionChanged?.Invoke(_selectMeasurementListControl, EventArgs.Empty);
        }
    }
}

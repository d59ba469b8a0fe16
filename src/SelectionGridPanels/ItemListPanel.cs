/*
 * Shows a list of entries in a two-column table below a fixed all-entries row 0, with each entry
 * row holding a numbered label and the formatted StepHeight. Row r maps to entry r - 1, so row 0
 * becomes NoSelection and every other row becomes a 0-based entry index, and _selectedRow holds
 * these values. Programmatic updates set _inInitializing so the control's selection handler
 * ignores them. ReplaceItems rebuilds the rows and resets the selection to row 0, while
 * RefreshItems rewrites cells in place and falls back to ReplaceItems when the row count differs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using a;
using App.Operations;
using cu;
using l;
using TFlex.Dialogs;
// The entries this list shows are flights (each by its step height).
using ListEntry = global::Stairs.Favorites.StaircaseFavoriteState;

namespace SelectionGridPanels;

/// <summary>
/// Список записей с выбором.
/// </summary>
internal sealed class ItemListPanel
{
    /// <summary>
    /// Stored when the all-entries row is selected; it equals row 0 minus one in the row-to-index
    /// mapping.
    /// </summary>
    public const int NoSelection = -1;

    /// <summary>
    /// Группа с таблицей.
    /// </summary>
    private readonly GridControl _gridControl;

    /// <summary>
    /// Список записей.
    /// </summary>
    private readonly SimpleListControl _listControl;

    /// <summary>
    /// Выбранные номера записей.
    /// </summary>
    private readonly List<int> _selectedRow;

    /// <summary>
    /// <see langword="true"/>, если идёт инициализация данных <see cref="_listControl"/>.
    /// </summary>
    private bool _inInitializing;

    /// <summary>
    /// Заголовок для номера записи.
    /// </summary>
    private readonly string _headerName = LabelStrings.ListNumberHeader;

    private readonly string _headerStep = LabelStrings.ListValueHeader;

    /// <summary>
    /// Событие окончания выбора.
    /// </summary>
    private event EventHandler? SelectionChanged;

    /// <summary>
    /// Starts with NoSelection; InitEvents runs last so that building the control raises no event.
    /// </summary>
    public ItemListPanel(IEnumerable<ListEntry> items)
    {
        _selectedRow = new List<int>
        {
            NoSelection
        };
        _listControl = FillItems(items);
        _gridControl = CreateTable(_listControl);
        InitEvents();
    }

    #region Public members

    /// <summary>
    /// Таблица с выбором записи.
    /// </summary>
    public GridControl GetGrid()
    {
        return _gridControl;
    }

    /// <summary>
    /// Видимость таблицы.
    /// </summary>
    public bool GetVisible()
    {
        return _gridControl.IsVisible;
    }

    public void SetVisible(bool value)
    {
        _gridControl.IsVisible = value;
    }

    /// <summary>
    /// Выбранные номера записей.
    /// </summary>
    public IReadOnlyList<int> GetSelectedRows()
    {
        // A read-only wrapper over the live list, so it reflects later selection changes.
        return _selectedRow.AsReadOnly();
    }

    public void AddSelectionChanged(EventHandler handler)
    {
        SelectionChanged += handler;
    }

    public void RemoveSelectionChanged(EventHandler handler)
    {
        SelectionChanged -= handler;
    }

    /// <summary>
    /// Обновить данные таблицы и сбросить выбор.
    /// </summary>
    /// <param name="items">Записи.</param>
    public void ReplaceItems(IEnumerable<ListEntry> items)
    {
        // Suppresses the handler while rows and selection are rebuilt; the event is raised once at
        // the end instead.
        _inInitializing = true;
        _listControl.SelectedRows.Clear();
        int firstRow = 1;
        if (_listControl.RowCount > firstRow)
        {
            _listControl.RemoveRows(firstRow, _listControl.RowCount - firstRow);
        }
        var itemsList = items != null ? new List<ListEntry>(items) : new List<ListEntry>();
        // Appends placeholder rows numbered from 1 to the entry count, and the loop below fills in
        // their values. For three entries, rows 1, 2 and 3 are added.
        for (int i = firstRow; i <= itemsList.Count; i++)
        {
            _listControl.AddRow(new List<object>
            {
                GetNumberHeader(i),
                0.0
            });
        }
        // Row 0 keeps the all-entries title with 0.0 in the value column.
        _listControl.SetRowContent(0, new List<object>
        {
            LabelStrings.ListAllTitle,
            0.0
        });
        for (int j = 0; j < itemsList.Count; j++)
        {
            _listControl.SetRowContent(j + 1, new List<object>
            {
                GetNumberHeader(j + 1),
                ValueFormatter.Format(itemsList[j].StepHeight)
            });
        }
        // After a replace, only row 0 is selected, which matches NoSelection in _selectedRow.
        _listControl.SelectedRows.Add(0);
        _selectedRow.Clear();
        _selectedRow.Add(NoSelection);
        _inInitializing = false;
        // Raised with the panel as sender, after _inInitializing has been cleared.
        SelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Обновить данные таблицы без сброса выбора.
    /// </summary>
    /// <param name="items">Записи.</param>
    public void RefreshItems(IEnumerable<ListEntry> items)
    {
        var itemsList = items != null ? new List<ListEntry>(items) : new List<ListEntry>();
        // The row count the control should have: one all-entries row plus one per entry, so 4 for
        // three entries.
        int count = 1 + itemsList.Count;
        if (_listControl.RowCount != count)
        {
            // A changed count needs a full rebuild, which also resets the selection and raises
            // SelectionChanged.
            ReplaceItems(items);
            return;
        }
        // With the same count, only cell contents are rewritten; the selection is kept and no
        // event is raised.
        _inInitializing = true;
        _listControl.SetRowContent(0, new List<object>
        {
            LabelStrings.ListAllTitle,
            0.0
        });
        for (int i = 0; i < itemsList.Count; i++)
        {
            _listControl.SetRowContent(i + 1, new List<object>
            {
                GetNumberHeader(i + 1),
                ValueFormatter.Format(itemsList[i].StepHeight)
            });
        }
        _inInitializing = false;
    }

    #endregion

    /// <summary>
    /// Сформировать данные для таблицы из списка записей.
    /// </summary>
    /// <param name="items">Записи.</param>
    /// <returns>Список записей.</returns>
    private SimpleListControl FillItems(IEnumerable<ListEntry> items)
    {
        // A null sequence gives only the all-entries row.
        var itemsList = items != null ? new List<ListEntry>(items) : new List<ListEntry>();
        int rows = 1 + itemsList.Count;
        var listControl = new SimpleListControl(UiStrings.ListTableTooltip, rows, 2);
        listControl.SetHeader(0, _headerName);
        listControl.SetHeader(1, _headerStep);
        listControl.SetRowContent(0, new List<object>
        {
            LabelStrings.ListAllTitle,
            0.0
        });
        // Row i shows entry i - 1, numbered i.
        for (int i = 1; i <= itemsList.Count; i++)
        {
            ListEntry entry = itemsList[i - 1];
            listControl.SetRowContent(i, new List<object>
            {
                GetNumberHeader(i),
                ValueFormatter.Format(entry.StepHeight)
            });
        }
        // Relative column widths that add up to 1.
        listControl.SetWidthCoefficients(new List<double>
        {
            0.55,
            0.45
        });
        listControl.LockBehavior = ControlLockBehavior.LockWidth;
        listControl.MinHeight = 50;
        return listControl;
    }

    /// <summary>
    /// Создать группу с выбором <see cref="_listControl"/>.
    /// </summary>
    /// <param name="listControl">Выбор записи.</param>
    /// <returns>Группа с <paramref name="listControl"/>.</returns>
    private static GridControl CreateTable(SimpleListControl listControl)
    {
        var gr = new GridControl(UiStrings.ListGridTooltip, 1, 1);
        gr.SetControl(0, 0, listControl);
        gr.SetAutoHeight(0);
        return gr;
    }

    /// <summary>
    /// Заголовок номера записи.
    /// </summary>
    /// <param name="index">Порядковый номер.</param>
    private static string GetNumberHeader(int index)
    {
        return string.Format(CultureInfo.CurrentCulture, LabelStrings.ListNumberFormat, index);
    }

    #region Elements events involving program logic

    private void InitEvents()
    {
        _listControl.SelectionChanged += ListControl_SelectionChanged;
    }

    private void ListControl_SelectionChanged(object sender, ListControlSelectionChangedEventArgs e)
    {
        if (_inInitializing)
        {
            return;
        }
        // Set when row 0 is selected together with other rows.
        bool flag = false;
        if (_listControl.SelectedRows.Count > 1)
        {
            foreach (int selectedRow in _listControl.SelectedRows)
            {
                if (selectedRow == 0)
                {
                    flag = true;
                    // Collapses the control's selection to row 0; the change itself is suppressed
                    // inside SetSelection.
                    SetSelection(false);
                    break;
                }
            }
        }
        _selectedRow.Clear();
        if (flag)
        {
            _selectedRow.Add(NoSelection);
        }
        else
        {
            foreach (int row in _listControl.SelectedRows)
            {
                // Row 0 becomes NoSelection and row r becomes entry index r - 1.
                _selectedRow.Add(row - 1);
            }
        }
        SelectionChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Selects row 0 alone under the suppression flag and then restores the flag, so a call made
    /// during an update does not end it early. Passing true also raises SelectionChanged; every
    /// call shown passes false.
    /// </summary>
    private void SetSelection(bool shouldInvokeListControlSelectionChanged)
    {
        bool inInitializing = _inInitializing;
        _inInitializing = true;
        _listControl.SelectedRows.Clear();
        _listControl.SelectedRows.Add(0);
        _inInitializing = inInitializing;
        if (!shouldInvokeListControlSelectionChanged)
        {
            return;
        }
        SelectionChanged?.Invoke(_listControl, EventArgs.Empty);
    }

    #endregion
}

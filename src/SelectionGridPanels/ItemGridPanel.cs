/*
 * Shows a list of layout items as a four-column table inside a one-cell grid, and tracks which
 * items the user picked. Row 0 is a fixed all-items row, and every later row r stands for the
 * source item at _visibleIndices[r - 1]. _selectedRows holds the source indices of the selected
 * items, or the single value NoSelection when the all-items row is chosen. _inInitializing is
 * raised around programmatic changes so the control's selection handler ignores them, and
 * consumers subscribe through AddSelectionChanged and RemoveSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.Operations;
using c;
using cu;
using L;
using l;
using TFlex.Dialogs;

namespace SelectionGridPanels;

/// <summary>
/// Таблица элементов с выбором.
/// </summary>
internal sealed class ItemGridPanel
{
    /// <summary>
    /// Значение, означающее выбор всех элементов.
    /// </summary>
    public const int NoSelection = -1;

    /// <summary>
    /// Группа с таблицей.
    /// </summary>
    private readonly GridControl _gridControl;

    /// <summary>
    /// Список элементов.
    /// </summary>
    private readonly SimpleListControl _listControl;

    /// <summary>
    /// Выбранные номера элементов.
    /// </summary>
    private readonly List<int> _selectedRows;

    /// <summary>
    /// <see langword="true"/>, если идёт инициализация данных <see cref="_listControl"/>.
    /// </summary>
    private bool _inInitializing;

    /// <summary>
    /// Индексы элементов, показанных в таблице.
    /// </summary>
    private IReadOnlyList<int> _visibleIndices = Array.Empty<int>();

    /// <summary>
    /// Заголовок для номера элемента.
    /// </summary>
    private readonly string _headerName = LabelStrings.NumberHeader;

    /// <summary>
    /// Column headers for the value kind, quality and size columns, in the order they are set on
    /// the control.
    /// </summary>
    private readonly string _headerKind = LabelStrings.ValueKindHeader;

    private readonly string _headerQuality = LabelStrings.QualityHeader;

    private readonly string _headerSize = LabelStrings.SizeHeader;

    /// <summary>
    /// Событие окончания выбора.
    /// </summary>
    private event EventHandler? SelectionChanged;

    public ItemGridPanel(IEnumerable<LayoutItem> items)
    {
        // Starts as NoSelection to match FillItems, which selects row 0.
        _selectedRows = new List<int>
        {
            NoSelection
        };
        // FillItems must run first because it sets _visibleIndices and builds the control that
        // CreateTable wraps; InitEvents comes last so the initial row-0 selection raises no event.
        _listControl = FillItems(items);
        _gridControl = CreateTable(_listControl);
        InitEvents();
    }

    #region Public members

    /// <summary>
    /// Таблица с выбором элемента.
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
    /// Выбранные номера элементов.
    /// </summary>
    public IReadOnlyList<int> GetSelectedRows()
    {
        // A read-only wrapper over the live list, so later selection changes show through a view
        // that was returned earlier.
        return _selectedRows.AsReadOnly();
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
    /// <param name="items">Элементы.</param>
    public void ReplaceItems(IEnumerable<LayoutItem> items)
    {
        SetItems(items, true);
    }

    /// <summary>
    /// Обновить данные таблицы без сброса выбора.
    /// </summary>
    /// <param name="items">Элементы.</param>
    public void RefreshItems(IEnumerable<LayoutItem> items)
    {
        // Rows are rebuilt, but _selectedRows is left unchanged.
        SetItems(items, false);
    }

    #endregion

    /// <summary>
    /// Обновить данные таблицы.
    /// </summary>
    /// <param name="items">Элементы.</param>
    /// <param name="shouldResetSelection"><see langword="true"/>, если нужно сбросить выбор.</param>
    private void SetItems(IEnumerable<LayoutItem> items, bool shouldResetSelection)
    {
        // Keeps the control's selection handler from reacting while rows are rebuilt and the
        // selection is reset.
        _inInitializing = true;
        // A null sequence is treated as empty, which leaves only the all-items row.
        List<LayoutItem> itemsList = items?.ToList() ?? new List<LayoutItem>();
        // Must come before RemoveAdd, because Count and GetItem read _visibleIndices.
        _visibleIndices = FilterIndices(itemsList);
        RemoveAdd(itemsList);
        if (shouldResetSelection)
        {
            // Puts the control back on row 0 alone; passing false means SelectionChanged is not
            // raised here.
            SetSelection(false);
            _selectedRows.Clear();
            _selectedRows.Add(NoSelection);
        }
        _inInitializing = false;
    }

    /// <summary>
    /// Keeps row 0 and replaces all other rows: it removes rows 1 onward, appends one row per
    /// visible index, then rewrites row 0 from the first item. With five items of which three are
    /// listed, Count is 4, so rows 1 to 3 are added.
    /// </summary>
    private void RemoveAdd(IReadOnlyList<LayoutItem> items)
    {
        if (_listControl.RowCount > 1)
        {
            _listControl.RemoveRows(1, _listControl.RowCount - 1);
        }
        for (int i = 1; i < Count; i++)
        {
            List<object> addRow = GetItem(i, items);
            _listControl.AddRow(addRow);
        }
        _listControl.SetRowContent(0, GetItem(0, items));
    }

    /// <summary>
    /// Количество строк таблицы.
    /// </summary>
    private int Count
    {
        // One all-items row plus one row per listed item, so an empty list gives 1.
        get => 1 + _visibleIndices.Count;
    }

    /// <summary>
    /// Сформировать данные для таблицы из списка элементов.
    /// </summary>
    /// <param name="items">Элементы.</param>
    /// <returns>Список элементов.</returns>
    private SimpleListControl FillItems(IEnumerable<LayoutItem> items)
    {
        List<LayoutItem> itemsList = items?.ToList() ?? new List<LayoutItem>();
        _visibleIndices = FilterIndices(itemsList);
        // Four columns; Count is valid here only because _visibleIndices was set on the line
        // before.
        var resultListControl = new SimpleListControl(UiStrings.ItemTableTooltip, Count, 4);
        resultListControl.SetHeader(0, _headerName);
        resultListControl.SetHeader(1, _headerKind);
        resultListControl.SetHeader(2, _headerQuality);
        resultListControl.SetHeader(3, _headerSize);
        for (int i = 0; i < Count; i++)
        {
            resultListControl.SetRowContent(i, GetItem(i, itemsList));
        }
        // Relative column widths that add up to 1.
        resultListControl.SetWidthCoefficients(new List<double>
        {
            0.25,
            0.2,
            0.2,
            0.35
        });
        resultListControl.LockBehavior = ControlLockBehavior.LockWidth;
        resultListControl.MinHeight = 50;
        // Starts on the all-items row; the handler is not attached yet, so no event fires.
        resultListControl.SelectedRows.Add(0);
        return resultListControl;
    }

    /// <summary>
    /// Row 0 gets the all-items title with the first item's values, or placeholders when there are
    /// no items. Any other row shows the item at _visibleIndices[index - 1], named by its kind and
    /// by its ordinal among Intermediate items.
    /// </summary>
    private List<object> GetItem(int index, IReadOnlyList<LayoutItem> items)
    {
        if (index == 0)
        {
            return CreateRow(LabelStrings.AllItemsTitle, items.FirstOrDefault());
        }
        int itemIndex = _visibleIndices[index - 1];
        LayoutItem item = items[itemIndex];
        return CreateRow(GetItemName(item, CountNumbered(items, itemIndex)), item);
    }

    /// <summary>
    /// Turns a table row into a source index; row 0 gives NoSelection.
    /// </summary>
    private int GetRow(int row)
    {
        if (row != 0)
        {
            return _visibleIndices[row - 1];
        }
        return NoSelection;
    }

    /// <summary>
    /// Intermediate items are always listed; items of any other kind are listed only when
    /// IsSelectable is set.
    /// </summary>
    private static bool IsListed(LayoutItem item)
    {
        return item.Kind == NodeKind.Intermediate || item.IsSelectable;
    }

    /// <summary>
    /// Returns the source positions of listed items in ascending order, so table rows follow source
    /// order.
    /// </summary>
    private static IReadOnlyList<int> FilterIndices(IReadOnlyList<LayoutItem> items)
    {
        if (items == null)
        {
            return Array.Empty<int>();
        }
        List<int> list = new List<int>();
        for (int i = 0; i < items.Count; i++)
        {
            if (IsListed(items[i]))
            {
                list.Add(i);
            }
        }
        return list;
    }

    /// <summary>
    /// First and Last items get fixed labels, Intermediate items get a numbered label, and any
    /// other kind gets an empty name.
    /// </summary>
    private static string GetItemName(LayoutItem item, int number)
    {
        switch (item.Kind)
        {
            case NodeKind.First:
                return LabelStrings.FirstItemLabel;
            case NodeKind.Last:
                return LabelStrings.LastItemLabel;
            case NodeKind.Intermediate:
                return GetNumberHeader(number);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Counts Intermediate items from the start up to and including index, which gives a 1-based
    /// ordinal. For kinds First, Intermediate, Intermediate, Last, an index of 2 yields 2.
    /// </summary>
    private static int CountNumbered(IReadOnlyList<LayoutItem> items, int index)
    {
        int count = 0;
        for (int i = 0; i <= index; i++)
        {
            if (items[i].Kind == NodeKind.Intermediate)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// A null item gives the name plus three placeholder cells; otherwise value kind, quality and
    /// size fill the cells in header order.
    /// </summary>
    private static List<object> CreateRow(string name, LayoutItem? item)
    {
        if (item == null)
        {
            return new List<object>
            {
                name,
                UiStrings.EmptyValue,
                UiStrings.EmptyValue,
                UiStrings.EmptyValue
            };
        }
        return new List<object>
        {
            name,
            EnumNames.GetDisplayName<ValueKind>(item.ValueKind),
            GetQuality(item),
            GetSizeText(item)
        };
    }

    /// <summary>
    /// Fixed items show only Minimum, and other items show Minimum and Maximum; both are cast to
    /// int before formatting.
    /// </summary>
    private static string GetSizeText(LayoutItem item)
    {
        if (item.ValueKind == ValueKind.Fixed)
        {
            return string.Format(UiStrings.SingleValueFormat, (int)item.Minimum.Value);
        }
        return string.Format(UiStrings.RangeValueFormat, (int)item.Minimum.Value, (int)item.Maximum.Value);
    }

    /// <summary>
    /// Fixed items show a fixed text in place of a quality enum name.
    /// </summary>
    private static string GetQuality(LayoutItem item)
    {
        if (item.ValueKind == ValueKind.Fixed)
        {
            return UiStrings.NoQualityText;
        }
        return EnumNames.GetDisplayName<QualityLevel>(item.Quality);
    }

    /// <summary>
    /// Создать группу с выбором <see cref="_listControl"/>.
    /// </summary>
    /// <param name="listControl">Выбор элемента.</param>
    /// <returns>Группа с <paramref name="listControl"/>.</returns>
    private static GridControl CreateTable(SimpleListControl listControl)
    {
        // A 1-by-1 grid whose only cell holds the list control.
        var gr = new GridControl(UiStrings.ItemGridTooltip, 1, 1);
        gr.SetControl(0, 0, listControl);
        gr.SetAutoHeight(0);
        return gr;
    }

    /// <summary>
    /// Заголовок номера элемента.
    /// </summary>
    /// <param name="index">Порядковый номер.</param>
    private static string GetNumberHeader(int index)
    {
        // Formats the ordinal with the current culture.
        return string.Format(CultureInfo.CurrentCulture, LabelStrings.NumberedItemFormat, index);
    }

    #region Elements events involving program logic

    private void InitEvents()
    {
        _listControl.SelectionChanged += ListControl_SelectionChanged;
    }

    /// <summary>
    /// Copies the control's selection into _selectedRows. If several rows are selected and row 0 is
    /// among them, the selection collapses to row 0 alone and NoSelection is stored. Otherwise each
    /// selected row is stored as its source index, and a lone row 0 also becomes NoSelection. The
    /// panel event is then raised with the control's sender and arguments.
    /// </summary>
    private void ListControl_SelectionChanged(object sender, ListControlSelectionChangedEventArgs e)
    {
        // Ignores changes made by SetItems or SetSelection.
        if (_inInitializing)
        {
            return;
        }
        bool containsAllRow = false;
        if (_listControl.SelectedRows.Count > 1)
        {
            foreach (int selectedRow in _listControl.SelectedRows)
            {
                if (selectedRow == 0)
                {
                    containsAllRow = true;
                    // Resets the control to row 0 alone, with that change suppressed inside
                    // SetSelection; break leaves the loop right after the reset.
                    SetSelection(false);
                    break;
                }
            }
        }
        _selectedRows.Clear();
        if (containsAllRow)
        {
            _selectedRows.Add(NoSelection);
        }
        else
        {
            foreach (int row in _listControl.SelectedRows)
            {
                _selectedRows.Add(GetRow(row));
            }
        }
        SelectionChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Selects row 0 alone while the suppression flag is set, then restores the flag's earlier
    /// value, so a call from SetItems does not end initialization early. Passing true would also
    /// raise SelectionChanged; every call shown passes false.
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

/*
 * Holds a sheet of product items as a DataTable whose rows are BomRow, with a private list of the
 * same items kept beside the rows. BuildColumns must run before any row is added, because a BomRow
 * writes its values into the named columns as soon as its Item is set. AddItem appends to both the
 * list and the rows and skips an Identifier that is already present. Each Sort method reorders the
 * list, then clears and rebuilds every row from it, so row order follows list order.
 */
using E;
using System.Collections.Generic;
using System.Data;
using App.ReportEngine;

namespace App.Reports
{
    /// <summary>
    /// Ведомость по сортаменту прокатного металла
    /// </summary>
    public class BomTable : DataTable
    {
        #region Prop & Var
        /// <summary>
        /// Элементы ведомости по сортаменту прокатного металла
        /// </summary>
        private List<IProductItem> _items = new List<IProductItem>();

        /// <summary>
        /// Defaults to None and is read through SortOrder.
        /// </summary>
        private SortOrder2 _sortOrder;
        /// <summary>
        /// Последний порядок сортировки по наименованию
        /// </summary>
        public SortOrder2 SortOrder
        {
            get { return this._sortOrder; }
        }

        #endregion

        /// <summary>
        /// Получить элементы ведомости в обратном порядке
        /// </summary>
        public IProductItem[] GetItemsReversed()
        {
            // Copies the list from the last item to the first into a new array, so A, B, C gives
            // C, B, A; the stored list keeps its order.
            List<IProductItem> reversed = new List<IProductItem>();
            for (int i = this._items.Count - 1; i >= 0; i--)
            {
                reversed.Add(this._items[i]);
            }
            return reversed.ToArray();
        }

        /// <summary>
        /// Задать значения Столбцов
        /// </summary>
        public void BuildColumns()
        {
            #region Очистить таблицу

            //Создать и инициализировать колонки для таблицы**********************************************
            DataColumn title = new DataColumn(BomFieldNames.TitleField(), typeof(string));

            DataColumn label = new DataColumn(BomFieldNames.NameField(), typeof(string));

            DataColumn count = new DataColumn(BomFieldNames.CountField(), typeof(string));

            DataColumn obj = new DataColumn(BomFieldNames.ObjectField(), typeof(IProductItem));

            // Clearing first lets the method run again, since Columns.Add throws on a column name
            // that already exists. The obj column stores the item object itself.
            Columns.Clear();
            Columns.Add(title);
            Columns.Add(label);
            Columns.Add(count);
            Columns.Add(obj);
            #endregion
        }
        #region DataColumn Methods
        /// <summary>
        /// Добавить строку
        /// </summary>
        /// <param name="item">Элемент для формирования строки</param>
        public void AddItem(IProductItem item)
        {
            // Items match only by Identifier, so a second item whose Identifier is already in the
            // list is ignored and adds no row.
            if (this._items.Find(s => s.Identifier == item.Identifier) != null)
                return;
            AddItemToRows(item);
        }
        /// <summary>
        /// Удалить строку
        /// </summary>
        /// <param name="item">Элемент для удаления строки</param>
        public void RemoveItem(IProductItem item)
        {
            // Returns early when the Identifier is absent. Otherwise the first matching item
            // leaves the list, and then the matching row is found and removed.
            if (this._items.Find(s => s.Identifier == item.Identifier) == null) return;

            for (int i = 0; i < this._items.Count; i++)
            {
                if (this._items[i].Identifier != item.Identifier) continue;
                this._items.RemoveAt(i);
                break;
            }

            BomRow removedRow = null;
            // Rows can be cast to BomRow because the table's row overrides create only that type.
            // The row is removed after the loop ends, so the collection is not changed while it is
            // being enumerated.
            foreach (BomRow row in this.Rows)
            {
                if (row.Item.Identifier != item.Identifier) continue;
                removedRow = row;
                break;
            }

            if (removedRow == null) return;
            this.Rows.Remove(removedRow);
        }
        /// <summary>
        /// Сортировать по количеству
        /// </summary>
        /// <param name="sort">Тип сортировки</param>
        public void SortByPosition(SortOrder2 sort)
        {
            Rows.Clear();
            // Any order other than Ascending, None included, gives -1 and reverses the comparison.
            // For counts 3 and 5, CompareTo returns -1, so ascending puts 3 first and descending
            // puts 5 first. List.Sort is not stable, so items with equal counts may change places.
            int iSortK = sort == SortOrder2.Ascending ? 1 : -1;
            _items.Sort((x, y) =>
            {
                int i = x.Count.CompareTo(y.Count);
                if (i != 0)
                    i = i * iSortK;
                return i;
            });
            _items.ForEach(item => Rows.Add(CreateRow(item)));
        }

        /// <summary>
        /// Сортировать по Обозначению
        /// </summary>
        /// <param name="designation">Тип сортировки</param>
        public void SortByCode(SortOrder2 designation)
        {
            Rows.Clear();
            int iSortK = designation == SortOrder2.Ascending ? 1 : -1;
            _items.Sort((x, y) =>
            {
                // Uses the same scheme as SortByPosition, but over Label with the
                // culture-sensitive string.CompareTo.
                int i = x.Label.CompareTo(y.Label);
                if (i != 0)
                    i = i * iSortK;
                return i;
            });
            _items.ForEach(item => Rows.Add(CreateRow(item)));
        }

        /// <summary>
        /// Сортировать по Наименованию
        /// </summary>
        /// <param name="sort">Тип сортировки</param>
        public void SortByName(SortOrder2 sort)
        {
            // Only this sort records its order for the SortOrder property.
            _sortOrder = sort;
            Rows.Clear();
            // The direction is passed to the comparer instead of flipping its result, and None
            // again maps to Descending.
            NaturalComparer comparer = new NaturalComparer(sort == SortOrder2.Ascending
                ? NaturalComparer.SortDirection.Ascending
                : NaturalComparer.SortDirection.Descending);
            _items.Sort((x, y) => comparer.Compare(x.Title, y.Title));
            _items.ForEach(item => Rows.Add(CreateRow(item)));
        }
        #endregion

        #region Private Method

        private void AddItemToRows(IProductItem item)
        {
            this._items.Add(item);
            Rows.Add(CreateRow(item));
        }
        /// <summary>
        /// Преобразовать раздел в строку таблицы
        /// <param name="item">Раздел</param>
        /// </summary>
        public DataRow CreateRow(IProductItem item)
        {
            // NewRow goes through NewRowFromBuilder, so the new row is a BomRow, and setting Item
            // fills its columns. The row is returned detached, and the caller adds it to Rows.
            DataRow newRow = NewRow();
            if (newRow is BomRow)
            {
                BomRow row = (BomRow) newRow;
                row.Item = item;
                return row;
            }
            return newRow;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Together these overrides make DataTable produce BomRow for every new row, which the
        /// foreach cast in RemoveItem relies on.
        /// </summary>
        protected override System.Type GetRowType()
        {
            return typeof(BomRow);
        }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new BomRow(builder);
        }

        #endregion

        /// <summary>
        /// Порядок сортировки
        /// </summary>
        public enum SortOrder2
        {
            None = 0,
            Ascending = 1,
            Descending = 2,
        }
    }
}

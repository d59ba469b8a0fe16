using E;
using System.Data;
using App.ReportEngine;

namespace App.Reports
{
    /// <summary>
    /// Строчка ведомости по сортаменту прокатного металла
    /// </summary>
    public class BomRow : DataRow
    {
        #region Private Var & Prop

        private IProductItem _item;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="builder"></param>
        public BomRow(DataRowBuilder builder) : base(builder) { }
        /// <summary>
        /// Данные о Разделе; при установке заполняет значения столбцов строки
        /// </summary>
        public IProductItem Item
        {
            get { return this._item; }
            set
            {
                this._item = value;
                // The cells are copied once, here. Later changes to the item's Count or Label are
                // not reflected until Item is assigned again.
                this.SetValues();
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Установить значения столбцов
        /// </summary>
        private void SetValues()
        {
            if (this._item == null) return;

            base[BomFieldNames.NameField()] = this._item.Label;
            // Count is stored as text, matching the string-typed count column.
            base[BomFieldNames.CountField()] = this._item.Count.ToString();
            base[BomFieldNames.TitleField()] = this._item.Title;
            base[BomFieldNames.ObjectField()] = this._item;
        }

        #endregion
    }
}

/*
 * Wraps a grouped report row so that its unit, digit and mode settings are kept in an
 * ItemFormatter built from the wrapped item. Column lookups go through the formatter's FormatItem,
 * whether made with the indexer or with GetValue. Every cell therefore comes out formatted with
 * whatever settings ApplyGrouping stored. Setter names map to differently named formatter members,
 * for example area digits to SetAngleDigits and grouping mode to SetOrientation.
 */
using TFlex.CadReportGenerator;
using TFlex.Model.Data.ProductStructure;

namespace App.Units
{
    /// <summary>
    /// Класс строки сгруппированного элемента отчета
    /// </summary>
    public class GroupedElemAdapter : GroupedElemItemInfo
    {
        /// <summary>
        /// Переменная класса форматирования значений строки
        /// </summary>
        private ItemFormatter formatter;
        public WeightUnitKind GetWeightUnit() { return formatter.GetUnit(); }
        public void SetWeightUnit(WeightUnitKind e) { formatter.SetUnit(e); }
        public LengthUnitKind GetLengthUnit() { return formatter.GetScale(); }
        public void SetLengthUnit(LengthUnitKind e) { formatter.SetScale(e); }
        public SurfaceUnitKind GetAreaUnit() { return formatter.GetAngleFormat(); }
        public void SetAreaUnit(SurfaceUnitKind e) { formatter.SetAngleFormat(e); }
        public int GetPrecision() { return formatter.GetDigits(); }
        public void SetPrecision(int e) { formatter.SetDigits(e); }
        public int GetLengthDigits() { return formatter.GetScaleDigits(); }
        public void SetLengthDigits(int e) { formatter.SetScaleDigits(e); }
        public int GetWeightDigits() { return formatter.GetUnitDigits(); }
        public void SetWeightDigits(int e) { formatter.SetUnitDigits(e); }
        public int GetAreaDigits() { return formatter.GetAngleDigits(); }
        public void SetAreaDigits(int e) { formatter.SetAngleDigits(e); }
        public ModeKind GetGroupingMode() { return formatter.GetOrientation(); }
        public void SetGroupingMode(ModeKind e) { formatter.SetOrientation(e); }

        /// <param name="item"></param>
        public GroupedElemAdapter(GroupedElemItemInfo item) : base(item.PSInfo, item.GroupItem)
        {
            // The formatter wraps the original item, and the base receives that item's PSInfo and
            // GroupItem.
            formatter = new ItemFormatter(item);
        }

        /// <param name="columnName"></param>
        /// <returns></returns>
        public override string this[string columnName]
        {
            get
            {
                // Gives the formatter's text for the column, the same value GetValue returns.
                return formatter.FormatItem(columnName);
            }
        }

        /// <param name="columnName"></param>
        /// <returns></returns>
        public override object GetValue(string columnName)
        {
            // Returns the same formatted text as the indexer, typed as object.
            return formatter.FormatItem(columnName);
        }

        /// <summary>
        /// Метод возвращает вид элемента строки
        /// </summary>
        /// <returns></returns>
        public ValueKind GetInclusion()
        {
            // ApplyGrouping keeps the wrapper only when this returns ValueOption0.
            return formatter.ResolveItemKind();
        }
    }
}

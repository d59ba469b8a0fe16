/*
 * Wraps a report row so that its unit, digit and mode settings live in an ItemFormatter built from
 * the row it copies. Each getter and setter forwards to a formatter member with a different name:
 * weight digits go to SetUnitDigits, area unit to SetAngleFormat, and grouping mode to
 * SetOrientation. This mapping decides which formatter field each setting lands in.
 * ReportEvaluator.ApplyGrouping creates these copies and fills their settings. The format methods
 * later read the digit counts back from them.
 */
using TFlex.CadReportGenerator;
using TFlex.Model.Data.ProductStructure;

namespace App.Units
{
    /// <summary>
    /// Класс строки элемента отчета с настройками единиц измерения
    /// </summary>
    public class ElementItemAdapter : ElementItemInfo
    {
        ItemFormatter formatter;
        public WeightUnitKind GetWeightUnit() { return formatter.GetUnit(); }
        public void SetWeightUnit(WeightUnitKind e) { formatter.SetUnit(e); }
        public LengthUnitKind GetLengthUnit() { return formatter.GetScale(); }
        public void SetLengthUnit(LengthUnitKind e) { formatter.SetScale(e); }
        public int GetLengthDigits() { return formatter.GetScaleDigits(); }
        public void SetLengthDigits(int e) { formatter.SetScaleDigits(e); }
        public int GetPrecision() { return formatter.GetDigits(); }
        public void SetPrecision(int e) { formatter.SetDigits(e); }
        public int GetWeightDigits() { return formatter.GetUnitDigits(); }
        public void SetWeightDigits(int e) { formatter.SetUnitDigits(e); }
        public int GetAreaDigits() { return formatter.GetAngleDigits(); }
        public void SetAreaDigits(int e) { formatter.SetAngleDigits(e); }
        public ModeKind GetGroupingMode() { return formatter.GetOrientation(); }
        public void SetGroupingMode(ModeKind e) { formatter.SetOrientation(e); }
        public SurfaceUnitKind GetAreaUnit() { return formatter.GetAngleFormat(); }
        public void SetAreaUnit(SurfaceUnitKind e) { formatter.SetAngleFormat(e); }

        /// <summary>
        /// The formatter is built from the source item, not from the new instance. The base
        /// receives the source's PSInfo and RowElement.
        /// </summary>
        public ElementItemAdapter(ElementItemAdapter item) : base(item.PSInfo, item.RowElement)
        {
            formatter = new ItemFormatter(item);
        }

        /// <summary>
        /// ApplyGrouping keeps the copy only when this returns ValueOption0.
        /// </summary>
        public ValueKind GetInclusion()
        {
            return formatter.ResolveItemKind();
        }
    }
}

/*
 * Holds one user choice of weight, length and area units, sort column and direction, and four
 * digit counts, each as a plain field with a getter and setter. ReportEvaluator.ApplyGrouping
 * gives an instance to the settings panel and keeps the one the panel returns as the shared last
 * settings. It then copies these values onto every report row, and the format methods read the
 * units from it. No setter checks its input, so any enum value or digit count is stored as given.
 */
namespace App.Units
{
    /// <summary>
    /// Класс настроек единиц измерения, точности и сортировки отчета
    /// </summary>
    public class EvaluationSettings
    {
        /// <summary>
        /// Переменная направления сортировки
        /// </summary>
        private SortDirectionKind sortOrder;
        public SortDirectionKind GetSortOrder() { return sortOrder; }
        public void SetSortOrder(SortDirectionKind e) { sortOrder = e; }

        /// <summary>
        /// Переменная единиц измерения массы
        /// </summary>
        private WeightUnitKind weightUnit;
        public WeightUnitKind GetWeightUnit() { return weightUnit; }
        public void SetWeightUnit(WeightUnitKind e) { weightUnit = e; }

        /// <summary>
        /// Переменная единиц измерения длины
        /// </summary>
        private LengthUnitKind lengthUnit;
        public LengthUnitKind GetLengthUnit() { return lengthUnit; }
        public void SetLengthUnit(LengthUnitKind e) { lengthUnit = e; }

        /// <summary>
        /// Переменная единиц измерения площади
        /// </summary>
        private SurfaceUnitKind areaUnit;
        public SurfaceUnitKind GetAreaUnit() { return areaUnit; }
        public void SetAreaUnit(SurfaceUnitKind e) { areaUnit = e; }

        /// <summary>
        /// Переменная колонки сортировки
        /// </summary>
        private string sortColumn;
        public string GetSortColumn() { return sortColumn; }
        public void SetSortColumn(string e) { sortColumn = e; }

        /// <summary>
        /// ApplyGrouping passes this value into each row's SetWeightDigits, so FormatWeight rounds
        /// to it.
        /// </summary>
        private int afterComma;
        public int GetAfterComma() { return afterComma; }
        public void SetAfterComma(int e) { afterComma = e; }

        /// <summary>
        /// ApplyGrouping passes this value into each row's SetLengthDigits, so FormatLength rounds
        /// to it.
        /// </summary>
        private int lengthDigits;
        public int GetLengthDigits() { return lengthDigits; }
        public void SetLengthDigits(int e) { lengthDigits = e; }

        /// <summary>
        /// ApplyGrouping passes this value into each row's SetAreaDigits, so FormatArea rounds to
        /// it.
        /// </summary>
        private int weightDigits;
        public int GetWeightDigits() { return weightDigits; }
        public void SetWeightDigits(int e) { weightDigits = e; }

        /// <summary>
        /// ApplyGrouping passes this value into each row's SetPrecision.
        /// </summary>
        private int areaDigits;
        public int GetAreaDigits() { return areaDigits; }
        public void SetAreaDigits(int e) { areaDigits = e; }

        /// <summary>
        /// sortOrder is not set here and keeps the enum's zero value. ApplyGrouping reverses
        /// comparisons only for SortDirectionOption1.
        /// </summary>
        public EvaluationSettings()
        {
            SetWeightUnit(WeightUnitKind.WeightOption0);
            SetLengthUnit(LengthUnitKind.LengthOption1);
            SetAreaUnit(SurfaceUnitKind.SurfaceOption1);
            SetSortColumn(string.Empty);
            SetAfterComma(1);
            SetLengthDigits(1);
            SetWeightDigits(1);
            SetAreaDigits(1);
        }
    }
}

using System.Reflection;
using App.Utilities;

namespace WELBETOR.RalreRio.Stairs.Favorites.Archive
{
    /// <summary>
    /// Версия данных о накладках соединения ступеней
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class BindingVarsFavoriteItemPayloadV1
    {
        /// <summary>
        /// Тип соединения
        /// </summary>
        public Axis StepConnection { get; set; } = Axis.Two;

        /// <summary>
        /// Отверстия для болтов
        /// </summary>
        public Polarity InsertHoles { get; set; } = Polarity.High;

        /// <summary>
        /// Болты
        /// </summary>
        public Polarity InsertBolts { get; set; } = Polarity.High;

        /// <summary>
        /// Шайбы
        /// </summary>
        public Polarity InsertWashers { get; set; } = Polarity.High;

        /// <summary>
        /// Диаметр отверстия в этой основе привязки
        /// </summary>
        public double StepHoleDiameter { get; set; } = 12.5;

        /// <summary>
        /// Исполнение резьбы
        /// </summary>
        public string Thread { get; set; } = ResourceKeys.SecondaryDescription;

        /// <summary>
        /// Класс прочности метизов
        /// </summary>
        public string TensileStrengthClass { get; set; } = ResourceKeys.TertiaryTitle;

        /// <summary>
        /// Расстояние от нижней платы крепления ступеней
        /// до нижней планки основы на накладке
        /// </summary>
        public double CollarDistance { get; set; } = 10;

        /// <summary>
        /// Длина планки
        /// </summary>
        public double CollarLength { get; set; } = 120;

        /// <summary>
        /// Расстояние от нижней платы крепления ступеней до нижней видимой точки
        /// перекрытия косоуров
        /// </summary>
        public double PlateDistance { get; set; } = 45;

        /// <summary>
        /// Угол раствора прямой части пластины по отношению к уровню накладки,
        /// скобка качается
        /// </summary>
        public double PlateAngle { get; set; } = 60;

        /// <summary>
        /// Высота пластины без вертикальной планки
        /// </summary>
        public double PlateHeight { get; set; } = 120;

        /// <summary>
        /// Отступ между положением крепежных отверстий основы привязки и верхним краем пластины
        /// </summary>
        public double PlateHoleDistance { get; set; } = 15;

        /// <summary>
        /// Толщина планки
        /// </summary>
        public double CollarThickness { get; set; } = 10;

        /// <summary>
        /// Толщина скобки
        /// </summary>
        public double PlateThickness { get; set; } = 10;
    }
}

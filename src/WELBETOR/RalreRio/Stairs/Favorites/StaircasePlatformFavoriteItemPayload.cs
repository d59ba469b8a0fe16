using System.Reflection;
using App.Utilities;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using Stairs.Resources;
using Stairs.Favorites;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
    /// <summary>
    /// Текущая версия полезной нагрузки для хранения данных о площадке лестницы в закладках 
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class StaircasePlatformFavoriteItemPayload
    {
        #region свойства

        /// <summary>
        /// Тип площадки
        /// </summary>
        public Tier Type { get; set; } = Tier.Tertiary;

        /// <summary>
        /// Форма площадки
        /// </summary>
        public ProfileShape Shape { get; set; }

        /// <summary>
        /// Длина площадки (размер вдоль лестницы)
        /// </summary>
        public double Length { get; set; } = 1000;

        /// <summary>
        /// Ширина площадки (размер в плане поперек лестницы)
        /// </summary>
        public double Width { get; set; } = 1000;

        /// <summary>
        /// Глубина площадки
        /// </summary>
        public double Depth { get; set; } = 500;

        /// <summary>
        /// Вставка по словой лестничного проема (только для верхней площадки)
        /// </summary>
        public bool Insert { get; set; }

        /// <summary>
        /// Материал
        /// </summary>
        public string Material { get; set; } = StringTable.LazyString85();

        /// <summary>
        /// Способ разворота увеличения последнего шага
        /// </summary>
        public Side RotationDirection { get; set; }

        #endregion

        /// <summary>
        /// Обновление данных по ЛИНК-ссылке 
        /// </summary>
        /// <param name="variables">Настройки площадки лестницы</param>
        [Obfuscation(Exclude = false)]
        public void ReadFromVariables(StairPlatformSettings variables)
        {
            // A null settings object leaves the platform at its current values, such as those from
            // the property initializer.
            if (variables == null)
            {
                return;
            }
            // Each field is assigned from the settings accessor paired with it in this block; keep
            // the pairing when fields are reordered or added.
            Shape = variables.Shape;
            Type = variables.Insert;
            Insert = variables.IsMirrored;
            RotationDirection = variables.RotationDirection;
            Length = variables.Length.Value;
            Width = variables.Width.Value;
            Depth = variables.Depth.Value;
            Material = variables.Material;
        }

        /// <summary>
        /// Обновление данных из другого экземпляра
        /// </summary>
        /// <param name="source">Исходный экземпляр полезной нагрузки</param>
        [Obfuscation(Exclude = false)]
        public void CopyFrom(StaircasePlatformFavoriteItemPayload source)
        {
            // A null source is ignored and leaves this platform unchanged.
            if (source == null)
            {
                return;
            }
            // Copies all eight properties; a new property must be added here, or copies of
            // favourites lose it.
            Shape = source.Shape;
            Type = source.Type;
            Insert = source.Insert;
            RotationDirection = source.RotationDirection;
            Length = source.Length;
            Width = source.Width;
            Depth = source.Depth;
            Material = source.Material;
        }
    }
}

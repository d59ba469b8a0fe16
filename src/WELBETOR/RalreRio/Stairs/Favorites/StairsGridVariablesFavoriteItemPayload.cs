using System.Reflection;
using App.Utilities;
using Stairs.Favorites;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
    /// <summary>
    /// Полезная нагрузка данных о заполнении ступеней лестницы
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class StairsGridVariablesFavoriteItemPayload
    {
        /// <summary>
        /// Диаметр основных стержней 
        /// </summary>
        public double MainRodThickness { get; set; } = 3;

        /// <summary>
        /// Диаметр заполняющих стержней сетки
        /// </summary>
        public double FillRodThickness { get; set; } = 3;

        /// <summary>
        /// Диаметр краевых стержней (из профиля)
        /// </summary>
        public double EdgeRodThickness { get; set; } = 3;

        /// <summary>
        /// Расстояние между основными стержнями
        /// </summary>
        public double MainRodDistance { get; set; } = 38.1;

        /// <summary>
        /// Расстояние между заполняющими стержнями
        /// </summary>
        public double FillRodDistance { get; set; } = 34.3;

        /// <summary>
        /// Высота орнамента
        /// </summary>
        public double GridHeight { get; set; } = 30;

        /// <summary>
        /// Вставление орнамента в полке 
        /// </summary>
        public Polarity GridAsTexture { get; set; }

        /// <summary>
        /// Симметрия первой коллекции стержней
        /// </summary>
        public Polarity MainRodsSymmetry { get; set; }

        /// <summary>
        /// Симметрия второй коллекции стержней - заполняющих
        /// </summary>
        public Polarity FillRodsSymmetry { get; set; }

        /// <summary>
        /// Задание знака для плашки на фасаде ступени в виде орнамента 
        /// </summary>
        public Polarity MeshSymbol { get; set; }

        /// <summary>
        /// Поворот орнамента на 90 градуса
        /// </summary>
        public Polarity MeshRotate90 { get; set; }

        /// <summary>
        /// Обновление данных по ЛИНК-ссылке 
        /// </summary>
        /// <param name="source">Настройки заполнения ступеней</param>
        public void Update(GridVariables source)
        {
            // A null source keeps the current grid values, so a nested grid object that is never
            // updated stays at its defaults (rods 3, spacing 38.1 and 34.3, height 30).
            if (source == null)
            {
                return;
            }
            // Thicknesses, distances and height are read through Value; the Polarity flags are
            // copied as they are.
            EdgeRodThickness = source.EdgeRodThickness.Value;
            FillRodDistance = source.FillRodDistance.Value;
            FillRodsSymmetry = source.FillRodsSymmetry;
            FillRodThickness = source.FillRodThickness.Value;
            GridAsTexture = source.GridAsTexture;
            GridHeight = source.GridHeight.Value;
            MainRodDistance = source.MainRodDistance.Value;
            MainRodsSymmetry = source.MainRodsSymmetry;
            MainRodThickness = source.MainRodThickness.Value;
            MeshRotate90 = source.MeshRotate90;
            MeshSymbol = source.MeshSymbol;
        }

        /// <summary>
        /// Заполнение данных из другого экземпляра
        /// </summary>
        public void CopyFrom(StairsGridVariablesFavoriteItemPayload source)
        {
            // A null source leaves the grid unchanged; callers may pass an archive grid that was
            // never set.
            if (source == null)
            {
                return;
            }
            // Copies the same eleven properties as Update; keep the two lists in step.
            EdgeRodThickness = source.EdgeRodThickness;
            FillRodDistance = source.FillRodDistance;
            FillRodsSymmetry = source.FillRodsSymmetry;
            FillRodThickness = source.FillRodThickness;
            GridAsTexture = source.GridAsTexture;
            GridHeight = source.GridHeight;
            MainRodDistance = source.MainRodDistance;
            MainRodsSymmetry = source.MainRodsSymmetry;
            MainRodThickness = source.MainRodThickness;
            MeshRotate90 = source.MeshRotate90;
            MeshSymbol = source.MeshSymbol;
        }
    }
}

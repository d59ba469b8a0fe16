using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Utilities;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using Stairs.Resources;
using Stairs.Favorites;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
    /// <summary>
    /// Текущая версия полезной нагрузки для хранения данных о конфигурации прямоугольной лестницы в закладках 
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class StraightStairsFavoriteItemPayload
    {
        #region свойства

        /// <summary>
        /// Вставка левого фронтона
        /// </summary>
        public bool InsertLeftFrame { get; set; } = true;

        /// <summary>
        /// Вставка правого фронтона
        /// </summary>
        public bool InsertRightFrame { get; set; } = true;

        /// <summary>
        /// Материал левой балки
        /// </summary>
        public string LeftBeamMaterial { get; set; } = StringTable.LazyString85();

        /// <summary>
        /// Материал правой балки
        /// </summary>
        public string RightBeamMaterial { get; set; } = StringTable.LazyString85();

        /// <summary>
        /// Идентификатор уникального профиля левой балки
        /// </summary>
        public Guid LeftBeamProfileGuid { get; set; }

        /// <summary>
        /// Идентификатор уникального профиля правой балки
        /// </summary>
        public Guid RightBeamProfileGuid { get; set; }

        /// <summary>
        /// Одинаковые фронтоны для нижней и верхней лестнице
        /// </summary>
        public bool FramesEqual { get; set; } = true;

        /// <summary>
        /// Вылет балки слева
        /// </summary>
        public double LeftGap { get; set; }

        /// <summary>
        /// Вылет балки справа
        /// </summary>
        public double RightGap { get; set; }

        /// <summary>
        /// Поворот левой стороны лестницы
        /// </summary>
        public double RotationBeamL { get; set; } = 180;

        /// <summary>
        /// Поворот правой стороны лестницу
        /// </summary>
        public double RotationBeamR { get; set; }

        /// <summary>
        /// Вариант выбора нижней лестницы
        /// </summary>
        public int StairsLowerPartType { get; set; } = 1;

        /// <summary>
        /// Точка вставки 
        /// </summary>
        public Step InsertPoint { get; set; } = Step.Step3;

        /// <summary>
        /// Количество маршей лестницы
        /// </summary>
        public int StaircaseCount { get; set; } = 1;

        /// <summary>
        /// Высота конструктива
        /// </summary>
        public double ConstructionHeight { get; set; } = 2000;

        /// <summary>
        /// Автоматическое вычисление высоты между лестницей
        /// </summary>
        public bool IsAutomaticStaircaseHeightCalculation { get; set; } = true;

        /// <summary>
        /// Автоматическое вычисление подступенка
        /// </summary>
        public bool IsAutomaticRiserHeightCalculation { get; set; } = true;

        /// <summary>
        /// Угол наклона лестницы
        /// </summary>
        public double Gradient { get; set; } = 170;

        /// <summary>
        /// Заполнение проступей в верхней площадке лестницы
        /// </summary>
        public StairsGridVariablesFavoriteItemPayload PlatformGridVariables { get; set; } = new StairsGridVariablesFavoriteItemPayload();

        /// <summary>
        /// Перечень данных о маршах лестницы 
        /// </summary>
        // The saved list replaces the default one when the favourites store reads it (appended to it, a saved flight would come back twice).
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public List<StaircaseFlightFavoriteItemPayload> StairsCases { get; set; } = new List<StaircaseFlightFavoriteItemPayload>{ new StaircaseFlightFavoriteItemPayload() };

        /// <summary>
        /// Перечень данных о площадках
        /// </summary>
        // The saved list replaces the default one when the favourites store reads it (appended to it, a saved flight would come back twice).
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public List<StaircasePlatformFavoriteItemPayload> Platforms { get; set; } = new List<StaircasePlatformFavoriteItemPayload>{
            new StaircasePlatformFavoriteItemPayload
            {
                Type = Tier.Primary,
                Length = 400,
                Width = 1000,
                Insert = false
            },
            new StaircasePlatformFavoriteItemPayload
            {
                Type = Tier.Secondary,
                Length = 1000,
                Width = 1000,
                Insert = false
            } 
        };

        #endregion

        /// <summary>
        /// Обновление данных по ЛИНК-ссылке 
        /// </summary>
        /// <param name="variables">Настройки лестницы на прямоугольном основании</param>
        [Obfuscation(Exclude = false)]
        public void ReadFromVariables(StraightStairs variables)
        {
            // A null design state leaves the whole favourite unchanged.
            if (variables == null)
            {
                return;
            }
            // Root settings come first; flights and platforms then replace their lists completely
            // instead of being merged into the existing ones.
            UpdateRootFrom(variables);
            // A flight list that is empty but not null gives an empty StairsCases. A null sequence
            // throws in the LINQ Select.
            UpdateFlightsFrom(variables.StairCases);
            UpdatePlatformsFrom(variables.Platforms);
        }

        /// <summary>
        /// Частичная пересборка данных по ЛИНК-настройкам конструктива ВЕРСИИ 3
        /// </summary>
        /// <param name="source">Настройки лестницы на прямоугольном основании</param>
        [Obfuscation(Exclude = false)]
        public void ReadFromArchive(StraightStairsFavoriteItemPayloadV3 source)
        {
            // A null archive payload leaves the favourite unchanged.
            if (source == null)
            {
                return;
            }
            // This overload does not touch StaircaseCount, ConstructionHeight or automatic height
            // calculation; those are set at the end, once the flight list exists.
            UpdateRootFrom(source);

            // The list is replaced, not appended to, so flights from an earlier read never
            // survive.
            StairsCases = new List<StaircaseFlightFavoriteItemPayload>();
            // Newer archives carry a flight list that is copied one by one. Older ones keep a
            // single flight's fields on the root, which the else branch turns into one flight.
            if (source.StairsCases != null && source.StairsCases.Count > 0)
            {
                foreach (var sc in source.StairsCases)
                {
                    var target = new StaircaseFlightFavoriteItemPayload();
                    target.CopyFrom(sc);
                    StairsCases.Add(target);
                }
            }
            else
            {
                // The old flat format describes exactly one flight, read from the root fields.
                var target = new StaircaseFlightFavoriteItemPayload();
                target.ReadFromArchive(source);
                StairsCases.Add(target);
            }

            // The platform list is replaced whole, the same way as the flight list.
            Platforms =  new List<StaircasePlatformFavoriteItemPayload>();
            if (source.Platforms != null && source.Platforms.Count > 0)
            {
                foreach (var p in source.Platforms)
                {
                    var target = new StaircasePlatformFavoriteItemPayload();
                    target.CopyFrom(p);
                    Platforms.Add(target);
                }
            }
            else
            {
                // Without a platform list, the top and bottom platforms are rebuilt from the old
                // top and bottom fields. Width 1000, depth 500, rectangle shape and left rotation
                // are fixed values, because the old format does not store them.
                Platforms.Add(
                    new StaircasePlatformFavoriteItemPayload
                    {
                        Type = Tier.Primary,
                        Shape = ProfileShape.Rectangle,
                        RotationDirection = Side.Left,
                        Length = source.TopPlatformParameter,
                        Width = 1000,
                        Depth = 500,
                        Insert = source.InsertTopPlatform,
                        Material = source.TopPlatformMaterial
                    });
                Platforms.Add(
                    new StaircasePlatformFavoriteItemPayload
                    {
                        Type = Tier.Secondary,
                        Shape = ProfileShape.Rectangle,
                        RotationDirection = Side.Left,
                        Length = source.BottomPlatformParameter,
                        Width = 1000,
                        Depth = 500,
                        Insert = source.InsertBottomPlatform,
                        Material = source.BottomPlatformMaterial
                    });
            }

            // Both branches above add at least one flight, so the count is at least 1; Max keeps
            // that floor if the code changes.
            StaircaseCount = System.Math.Max(1, StairsCases.Count);
            // Index 0 always exists here, because the list was just filled with at least one
            // flight. The overall height follows the first flight.
            ConstructionHeight = StairsCases[0].StairsHeight;
            // Upgraded favourites always switch automatic staircase height calculation on,
            // whatever the archive held.
            IsAutomaticStaircaseHeightCalculation = true;
        }

        /// <summary>
        /// Reads only the root-level settings; flights and platforms are filled by their own
        /// methods.
        /// </summary>
        private void UpdateRootFrom(StraightStairs variables)
        {
            InsertLeftFrame = variables.IsLeftEnabled;
            InsertRightFrame = variables.IsRightEnabled;
            LeftBeamMaterial = variables.LeftMaterialName;
            RightBeamMaterial = variables.RightMaterialName;
            LeftBeamProfileGuid = variables.LeftProfileGuid;
            RightBeamProfileGuid = variables.RightProfileGuid;
            FramesEqual = variables.FramesEqual;
            StairsLowerPartType = variables.StepCount;
            InsertPoint = variables.StairsKind;
            // StaircaseCount and ConstructionHeight are converted from the design values through
            // the converter rather than assigned directly.
            StaircaseCount = global::App.Controls.ParameterExtensions.GetIntValue(variables.ConstructionHeight);
            ConstructionHeight = global::App.Controls.ParameterExtensions.GetDoubleValue(variables.MaximumHeight);
            IsAutomaticStaircaseHeightCalculation = variables.IsAutoStaircaseHeight;
            IsAutomaticRiserHeightCalculation = variables.IsAutoRiserHeight;
            Gradient = global::App.Controls.ParameterExtensions.GetDoubleValue(variables.Gradient);

            LeftGap = variables.RightFrame.Value;
            RightGap = variables.LeftFrame.Value;
            RotationBeamL = variables.RightRotation.Value;
            RotationBeamR = variables.LeftRotation.Value;

            // The platform grid is updated inside the existing object and keeps its values if the
            // source grid is null.
            PlatformGridVariables.Update(variables.GridVariables);
        }

        /// <summary>
        /// Copies the root fields of the old format. StaircaseCount, ConstructionHeight and
        /// IsAutomaticStaircaseHeightCalculation are left to ReadFromArchive, because they depend
        /// on the rebuilt flights.
        /// </summary>
        private void UpdateRootFrom(StraightStairsFavoriteItemPayloadV3 source)
        {
            InsertLeftFrame = source.InsertLeftFrame;
            InsertRightFrame = source.InsertRightFrame;
            StairsLowerPartType = source.StairsLowerPartType;
            InsertPoint = source.InsertPoint;
            LeftBeamMaterial = source.LeftBeamMaterial;
            RightBeamMaterial = source.RightBeamMaterial;
            LeftBeamProfileGuid = source.LeftBeamProfileGuid;
            RightBeamProfileGuid = source.RightBeamProfileGuid;
            FramesEqual = source.FramesEqual;
            IsAutomaticRiserHeightCalculation = source.IsAutomaticRiserHeightCalculation;

            Gradient = source.Gradient;
            LeftGap = source.LeftGap;
            RightGap = source.RightGap;
            RotationBeamL = source.RotationBeamL;
            RotationBeamR = source.RotationBeamR;

            // An archive without a platform grid keeps the current grid values.
            if (source.PlatformGridVariables != null)
            {
                PlatformGridVariables.CopyFrom(source.PlatformGridVariables);
            }
        }

        /// <summary>
        /// Each flight is built as a fresh payload from its defaults, so no value carries over from
        /// a previous list.
        /// </summary>
        private void UpdateFlightsFrom(IEnumerable<StaircaseFavoriteState> flights)
        {
            // ToList materialises the sequence once, so the stored list no longer depends on the
            // live design variables.
            StairsCases = flights.Select(f =>
            {
                var sc = new StaircaseFlightFavoriteItemPayload();
                sc.ReadFromVariables(f);
                return sc;
            }).ToList();
        }

        /// <summary>
        /// Platforms are rebuilt the same way as flights. An empty input gives an empty Platforms
        /// list, not the two default platforms.
        /// </summary>
        private void UpdatePlatformsFrom(IEnumerable<StairPlatformSettings> platforms)
        {
            Platforms = platforms.Select(p =>
            {
                var sc = new StaircasePlatformFavoriteItemPayload();
                sc.ReadFromVariables(p);
                return sc;
            }).ToList();
        }

        /// <summary>009's spellings: A(model)/UpdateFrom(model) = ReadFromVariables (its panels save the model into the
        /// favourite), A(archive) = ReadFromArchive (its V3-to-current migration).</summary>
        public void A(StraightStairs variables) => ReadFromVariables(variables);

        public void UpdateFrom(StraightStairs variables) => ReadFromVariables(variables);

        public void A(StraightStairsFavoriteItemPayloadV3 source) => ReadFromArchive(source);
    }
}

using System.Collections.Generic;
using Stairs.Resources;

namespace App.Utilities
{
    /// <summary>
    /// Типовые наборы параметров таблицы подбора.
    /// </summary>
    public static class HandrailPresets
    {
        /// <summary>
        /// Имя обобщённого шаблона подбора «Spindle».
        /// </summary>
        public const string SpindlePartName = "Spindle";

        /// <summary>
        /// Имя обобщённого шаблона подбора «SpiralHandrail».
        /// </summary>
        public const string SpiralHandrailPartName = "SpiralHandrail";

        /// <summary>
        /// Имя обобщённого шаблона подбора «StepPoleFrame».
        /// </summary>
        public const string StepPoleFramePartName = "StepPoleFrame";

        /// <summary>
        /// Имя обобщённого шаблона подбора «PoleProfile».
        /// </summary>
        public const string PoleProfilePartName = "PoleProfile";

        /// <summary>
        /// Имя обобщённого шаблона подбора «PlatformHandrail».
        /// </summary>
        public const string PlatformHandrailPartName = "PlatformHandrail";

        /// <summary>
        /// Имя обобщённого шаблона подбора «PlatformPoleFrame».
        /// </summary>
        public const string PlatformPoleFramePartName = "PlatformPoleFrame";

        /// <summary>
        /// Имя обобщённого шаблона подбора «BracketFilling».
        /// </summary>
        public const string BracketFillingPartName = "BracketFilling";

        /// <summary>
        /// Создаёт параметры подбора центральной стойки.
        /// </summary>
        public static FeatureTemplate CreateSpindle()
        {
            // The ItemIdentity arguments are a parameter name, a key and a value; this template is
            // fixed and not exclusive.
            return new FeatureTemplate(
                StringTable.LazyString433(),
                new[]
                {
                    new ItemIdentity(StringTable.LazyString434(), SpiralStairsKeys.StepKeySecondary, StringTable.LazyString435())
                },
                Quality.Delta,
                true,
                false);
        }

        /// <summary>
        /// Создаёт параметры подбора леера винтовой лестницы.
        /// </summary>
        public static FeatureTemplate CreateSpiralHandrail()
        {
            return new FeatureTemplate(
                StringTable.LazyString436(),
                new[]
                {
                    new ItemIdentity(StringTable.LazyString372(), SpiralStairsKeys.StepKeyPrimary, StringTable.LazyString437())
                },
                Quality.Delta,
                false,
                false);
        }

        /// <summary>
        /// Создаёт параметры подбора каркаса стоек ступеней.
        /// </summary>
        public static FeatureTemplate CreateStepPoleFrame(Alignment alignment)
        {
            // The extra label depends on the alignment; for alignments other than Middle and High
            // it is an empty string, not a missing entry.
            return new FeatureTemplate(
                StringTable.LazyString438(),
                new[]
                {
                    new ItemIdentity(StringTable.LazyString439(), SpiralStairsKeys.SpindleKeyQuaternary, StringTable.LazyString23())
                },
                Quality.Alpha,
                true,
                false,
                new[] { GetLabel(alignment) });
        }

        /// <summary>
        /// Создаёт параметры подбора леера площадки.
        /// </summary>
        public static FeatureTemplate CreatePlatformHandrail()
        {
            return new FeatureTemplate(
                StringTable.LazyString440(),
                new[]
                {
                    new ItemIdentity(StringTable.LazyString419(), SpiralStairsKeys.StepKeySecondary, StringTable.LazyString435())
                },
                Quality.Delta,
                true,
                false);
        }

        /// <summary>
        /// Создаёт параметры подбора профиля стоек.
        /// </summary>
        public static FeatureTemplate CreatePoleProfile(Alignment alignment)
        {
            // For alignments other than Middle and High, GetDescription supplies an empty string
            // as the extra parameter.
            return new FeatureTemplate(
                StringTable.LazyString441(),
                new[]
                {
                    new ItemIdentity(StringTable.LazyString442(), SpiralStairsKeys.StepKeySecondary, StringTable.LazyString435())
                },
                Quality.Beta,
                false,
                false,
                new[] { GetDescription(alignment) });
        }

        /// <summary>
        /// Создаёт параметры подбора каркаса со стандартным размером.
        /// </summary>
        public static FeatureTemplate CreateDefaultFrame(Alignment alignment)
        {
            // The default frame has the same shape as CreateFrameFeature, with a preset value and
            // parameter name.
            return CreateFrameFeature(alignment, StringTable.LazyString435(), StringTable.LazyString349());
        }

        /// <summary>
        /// Создаёт параметры подбора каркаса с заданным размером.
        /// </summary>
        public static FeatureTemplate CreateFrameFeature(Alignment alignment, string value, string parameterName)
        {
            // This is the only template built here with isExclusive set to true.
            return new FeatureTemplate(
                StringTable.LazyString443(),
                new[]
                {
                    new ItemIdentity(parameterName, SpiralStairsKeys.StepKeyTertiary, value)
                },
                Quality.Alpha,
                false,
                true,
                new[] { GetDescription(alignment) });
        }

        /// <summary>
        /// Создаёт набор параметров подбора площадки.
        /// </summary>
        public static FeatureTemplate CreatePlatformSet(Alignment alignment)
        {
            var items = new List<ItemIdentity>();
            // Alignment.High adds one extra item before the common one.
            if (alignment == Alignment.High)
            {
                items.Add(new ItemIdentity(StringTable.LazyString444(), SpiralStairsKeys.SpindleKeyQuaternary, StringTable.LazyString23()));
            }
            // Only the default alignment value adds this item; every other alignment, including
            // Middle, gets just the common item.
            if (alignment == default(Alignment))
            {
                items.Add(new ItemIdentity(StringTable.LazyString445(), SpiralStairsKeys.SpindleKeyQuaternary, StringTable.LazyString23()));
            }
            // This item is always present and always comes last, whatever the alignment.
            items.Add(new ItemIdentity(StringTable.LazyString446(), SpiralStairsKeys.SpindleKeyQuaternary, StringTable.LazyString23()));
            return new FeatureTemplate(
                StringTable.LazyString447(),
                items,
                Quality.Alpha,
                true,
                false);
        }

        /// <summary>
        /// Создаёт набор параметров подбора кронштейнов.
        /// </summary>
        public static FeatureTemplate CreateBracketSet()
        {
            return new FeatureTemplate(
                StringTable.LazyString448(),
                new[]
                {
                    new ItemIdentity(StringTable.LazyString442(), SpiralStairsKeys.StepKeySecondary, StringTable.LazyString435()),
                    new ItemIdentity(StringTable.LazyString349(), SpiralStairsKeys.StepKeyTertiary, StringTable.LazyString435())
                },
                Quality.Beta,
                false,
                false);
        }

        /// <summary>
        /// Возвращает параметры подбора всех шаблонов для заданного положения.
        /// </summary>
        public static IEnumerable<FeatureTemplate> EnumerateTemplates(Alignment alignment)
        {
            // The templates are built anew on each enumeration, in a fixed order that callers may
            // depend on.
            yield return CreateSpindle();
            yield return CreateSpiralHandrail();
            yield return CreateStepPoleFrame(alignment);
            yield return CreatePlatformHandrail();
            yield return CreatePoleProfile(alignment);
            yield return CreateDefaultFrame(alignment);
            yield return CreatePlatformSet(alignment);
            yield return CreateBracketSet();
        }

        /// <summary>
        /// Обобщённое имя параметра для заданного положения.
        /// </summary>
        public static string GetLabel(Alignment alignment)
        {
            switch (alignment)
            {
                case Alignment.Middle: return StringTable.LazyString449();
                case Alignment.High: return StringTable.LazyString450();
                // Unlisted alignments get an empty string rather than an exception.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Обобщённое имя параметра длины для заданного положения.
        /// </summary>
        public static string GetDescription(Alignment alignment)
        {
            switch (alignment)
            {
                case Alignment.Middle: return StringTable.LazyString451();
                case Alignment.High: return StringTable.LazyString452();
                // Unlisted alignments get an empty string rather than an exception.
                default: return string.Empty;
            }
        }
    }
}

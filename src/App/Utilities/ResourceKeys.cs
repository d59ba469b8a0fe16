/*
 * Holds localized strings and fixed label lists that pair enum or integer values with display
 * text. Every value is read from StringTable, ErrorMessages or ProductKeys once, when the static
 * fields are initialized. Static initializers run in the order they are written, so any field
 * built from another field must stay below it.
 */
using E;
using I;
using Stairs.Resources;
using System.Collections.Generic;

namespace App.Utilities
{
    /// <summary>
    /// Строки и списки подписей.
    /// </summary>
    public class ResourceKeys
    {
        public const double DefaultRatio = 0.4;

        /// <summary>
        /// These are static readonly rather than const, so other assemblies read the value at run
        /// time instead of compiling it in.
        /// </summary>
        public static readonly bool IsPrimaryEnabled = true;
        public static readonly bool IsSecondaryEnabled = true;

        public static readonly string PrimaryTitle = StringTable.LazyString2();
        public static readonly string PrimaryDescription = StringTable.LazyString3();
        public static readonly string SecondaryTitle = StringTable.LazyString4();
        public static readonly string SecondaryDescription = StringTable.LazyString5();
        public static readonly string TertiaryTitle = StringTable.LazyString6();
        public static readonly string TertiaryDescription = StringTable.LazyString7();
        /// <summary>
        /// This line and the next three each begin with TertiaryDescription, not TertiaryTitle, and
        /// append a different suffix. If they were moved above TertiaryDescription, they would see
        /// null and lose that prefix.
        /// </summary>
        public static readonly string TertiaryTitleSuffix = TertiaryDescription + StringTable.LazyString8();
        public static readonly string TertiaryDescriptionSuffix = TertiaryDescription + StringTable.LazyString9();
        public static readonly string TertiaryProductName = TertiaryDescription + ProductKeys.ProductName();
        public static readonly string TertiaryNote = TertiaryDescription + StringTable.LazyString10();

        private static readonly string firstVariantLabel = ErrorMessages.FirstVariant();
        private static readonly string secondVariantLabel = ErrorMessages.SecondVariant();

        /// <summary>
        /// Two entries, First then Second; the list keeps this order.
        /// </summary>
        public static readonly List<LabeledItem<Variant>> ItemLabels = new List<LabeledItem<Variant>>()
        {
            new LabeledItem<Variant>(Variant.First, firstVariantLabel),
            new LabeledItem<Variant>(Variant.Second, secondVariantLabel)
        };

        private static readonly string step1Label = ErrorMessages.FirstStep();
        private static readonly string step2Label = ErrorMessages.SecondStep();
        private static readonly string step5Label = ErrorMessages.FifthStep();
        private static readonly string step3Label = ErrorMessages.ThirdStep();
        private static readonly string step4Label = ErrorMessages.FourthStep();
        private static readonly string step6Label = ErrorMessages.SixthStep();

        /// <summary>
        /// Entries go Step1, Step2, Step5, Step3, Step4, Step6, so anything that reads this list by
        /// position sees Step5 third.
        /// </summary>
        public static readonly List<LabeledItem<Step>> ElementLabels = new List<LabeledItem<Step>>()
        {
            new LabeledItem<Step>(Step.Step1, step1Label),
            new LabeledItem<Step>(Step.Step2, step2Label),
            new LabeledItem<Step>(Step.Step5, step5Label),
            new LabeledItem<Step>(Step.Step3, step3Label),
            new LabeledItem<Step>(Step.Step4, step4Label),
            new LabeledItem<Step>(Step.Step6, step6Label)
        };

        private static readonly string firstIndexLabel = ErrorMessages.FirstIndex();
        private static readonly string secondIndexLabel = ErrorMessages.SecondIndex();

        /// <summary>
        /// The keys are 1 and 2, not zero-based indexes.
        /// </summary>
        public static readonly List<LabeledItem<int>> IndexLabels = new List<LabeledItem<int>>()
        {
            new LabeledItem<int>(1, firstIndexLabel),
            new LabeledItem<int>(2, secondIndexLabel)
        };

        private static string defaultModeLabel = ErrorMessages.DefaultMode();

        /// <summary>
        /// A single entry, for Mode.Default.
        /// </summary>
        public static readonly List<LabeledItem<Mode>> LengthLabels = new List<LabeledItem<Mode>>()
        {
            new LabeledItem<Mode>(Mode.Default, defaultModeLabel)
        };

        private static readonly string noAxisLabel = ErrorMessages.AxisNone();
        private static readonly string secondAxisLabel = ErrorMessages.AxisSecond();
        private static readonly string thirdAxisLabel = ErrorMessages.AxisThird();

        /// <summary>
        /// Three entries: None, Two and Three.
        /// </summary>
        public static readonly List<LabeledItem<Axis>> LinkLabels = new List<LabeledItem<Axis>>()
        {
            new LabeledItem<Axis>(Axis.None, noAxisLabel),
            new LabeledItem<Axis>(Axis.Two, secondAxisLabel),
            new LabeledItem<Axis>(Axis.Three, thirdAxisLabel)
        };

        /// <summary>
        /// Two entries, None and One, in a separate list instance from LinkLabels.
        /// </summary>
        public static readonly List<LabeledItem<Axis>> AltLinkLabels = new List<LabeledItem<Axis>>()
        {
            new LabeledItem<Axis>(Axis.None, noAxisLabel),
            new LabeledItem<Axis>(Axis.One, secondAxisLabel)
        };
    }
}

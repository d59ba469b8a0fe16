using a;

using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;

using Stairs.Resources;

using TFlex.Model;

namespace App.Utilities {
    /// <summary>
    /// Содержит параметры крепежа.
    /// </summary>
    [System.Reflection.Obfuscation( Exclude = false )]
    public class FastenerOptions {
        public Polarity InsertHoles { get; set; }

        public Polarity InsertBolts { get; set; }

        public Polarity InsertWashers { get; set; }

        /// <summary>
        /// Диаметр отверстий в ступенях.
        /// </summary>
        public Parameter StepHoleDiameter { get; set; }

        /// <summary>
        /// Резьба.
        /// </summary>
        public string Thread { get; set; }

        /// <summary>
        /// The initializer runs before the constructor body, and ResetDefaults then overwrites this
        /// value, so an instance made by the constructor never keeps it.
        /// </summary>
        public string TensileStrengthClass { get; set; } = StringTable.LazyString6();

        public FastenerOptions() {
            ResetDefaults();
        }

        public void ResetDefaults() {
            // Holes, bolts and washers are all on by default; the hole diameter defaults to 12.5
            // model units.
            InsertHoles = Polarity.High;
            InsertBolts = Polarity.High;
            InsertWashers = Polarity.High;
            StepHoleDiameter = new Parameter( 12.5 );
            Thread = ResourceKeys.SecondaryDescription;
            TensileStrengthClass = ResourceKeys.TertiaryTitle;
        }

        /// <summary>
        /// Only the diameter is passed through ParameterExtensions.Clone; the strings are immutable and the
        /// polarities are value types, so assigning them directly shares nothing that can change.
        /// </summary>
        public void CopyFrom( FastenerOptions init ) {
            InsertHoles = init.InsertHoles;
            InsertBolts = init.InsertBolts;
            InsertWashers = init.InsertWashers;
            StepHoleDiameter = global::App.Controls.ParameterExtensions.Clone( init.StepHoleDiameter );
            Thread = init.Thread;
            TensileStrengthClass = init.TensileStrengthClass;
        }

        /// <summary>
        /// Must stay in step with LoadFromSidePayload: both read the same six fields from different
        /// favourite payload types.
        /// </summary>
        internal void LoadFromPayload( BindingVarsFavoriteItemPayloadV1 init ) {
            InsertHoles = init.InsertHoles;
            InsertBolts = init.InsertBolts;
            InsertWashers = init.InsertWashers;
            StepHoleDiameter = new Parameter( init.StepHoleDiameter );
            Thread = init.Thread;
            TensileStrengthClass = init.TensileStrengthClass;
        }

        internal void LoadFromSidePayload( ConnectorSideVarsFavoriteItemPayload init ) {
            InsertHoles = init.InsertHoles;
            InsertBolts = init.InsertBolts;
            InsertWashers = init.InsertWashers;
            StepHoleDiameter = new Parameter( init.StepHoleDiameter );
            Thread = init.Thread;
            TensileStrengthClass = init.TensileStrengthClass;
        }

        /// <summary>
        /// As in ConnectorParameters2.DiffersFrom, any difference sets Bit1 alone. The strings are
        /// compared by value, and the diameter by its numeric value.
        /// </summary>
        public Options DiffersFrom( FastenerOptions relative ) {
            var diff = Options.None;

            if( InsertHoles != relative.InsertHoles ) {
                diff |= Options.Bit1;
            }

            if( InsertBolts != relative.InsertBolts ) {
                diff |= Options.Bit1;
            }

            if( InsertWashers != relative.InsertWashers ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( StepHoleDiameter ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.StepHoleDiameter ) ) {
                diff |= Options.Bit1;
            }

            if( Thread != relative.Thread ) {
                diff |= Options.Bit1;
            }

            if( TensileStrengthClass != relative.TensileStrengthClass ) {
                diff |= Options.Bit1;
            }

            return diff;
        }

        // The letter accessors callers use, in the order the values are declared above.
        public Polarity A() => InsertHoles;

        public Polarity a() => InsertBolts;

        public Polarity B() => InsertWashers;

        public Parameter b() => StepHoleDiameter;

        public string C() => Thread;

        public string c() => TensileStrengthClass;

        // The names the spiral stair's builder writes and its fragment reader reads these values under, in the same
        // order under the same keys: CutOut/Name, Doubled/Distance, WithPost/Size (the three inserts), SizeText and
        // Designation (the two texts), Offset/Count (the hole diameter).
        public Polarity CutOut { get => InsertHoles; set => InsertHoles = value; }

        public Polarity Name { get => InsertHoles; set => InsertHoles = value; }

        public Polarity Doubled { get => InsertBolts; set => InsertBolts = value; }

        public Polarity Distance { get => InsertBolts; set => InsertBolts = value; }

        public Polarity WithPost { get => InsertWashers; set => InsertWashers = value; }

        public Polarity Size { get => InsertWashers; set => InsertWashers = value; }

        public string SizeText { get => Thread; set => Thread = value; }

        public string Designation { get => TensileStrengthClass; set => TensileStrengthClass = value; }

        public string Spacing { get => TensileStrengthClass; set => TensileStrengthClass = value; }

        public Parameter Offset { get => StepHoleDiameter; set => StepHoleDiameter = value; }

        public Parameter Count { get => StepHoleDiameter; set => StepHoleDiameter = value; }
    }
}

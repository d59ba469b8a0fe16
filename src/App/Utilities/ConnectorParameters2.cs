/*
 * Abstract base for connector binding settings: a step-connection axis, eight Parameter values, a
 * fixed flag and a variant number. The protected constructor fills every field through
 * ApplyDefaults. A subclass can then overwrite the axis and the eight parameters in one of two
 * ways: by cloning another instance with CopyFrom, or by building fresh parameters from one of two
 * favorite payload types with LoadFromPayload. DiffersFrom compares the axis and the eight
 * parameter values against another instance. The public properties read and write the protected
 * fields directly.
 */
using a;

using WELBETOR.RalreRio.Stairs;
using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;

namespace App.Utilities {
    /// <summary>
    /// Параметры привязки.
    /// </summary>
    [System.Reflection.Obfuscation( Exclude = false )]
    public abstract class ConnectorParameters2 {
        #region Поля и свойства

        #region Базовые привязочные параметры

        /// <summary>
        /// Тип соединения ступени.
        /// </summary>
        protected Axis StepConnectionValue;

        /// <summary>
        /// Расстояние до воротника.
        /// </summary>
        protected TFlex.Model.Parameter CollarDistanceValue;

        /// <summary>
        /// Длина воротника.
        /// </summary>
        protected TFlex.Model.Parameter CollarLengthValue;

        /// <summary>
        /// Расстояние до платы.
        /// </summary>
        protected TFlex.Model.Parameter PlateDistanceValue;

        /// <summary>
        /// Угол платы.
        /// </summary>
        protected TFlex.Model.Parameter PlateAngleValue;

        /// <summary>
        /// Высота платы
        /// </summary>
        protected TFlex.Model.Parameter PlateHeightValue;

        /// <summary>
        /// Расстояние до отверстия на плате.
        /// </summary>
        protected TFlex.Model.Parameter PlateHoleDistanceValue;

        /// <summary>
        /// Толщина воротника
        /// </summary>
        protected TFlex.Model.Parameter CollarThicknessValue;

        /// <summary>
        /// Толщина платы.
        /// </summary>
        protected TFlex.Model.Parameter PlateThicknessValue;

        /// <summary>
        /// ApplyDefaults resets this to false, and IsFixed exposes it. CopyFrom, both
        /// LoadFromPayload overloads and DiffersFrom leave it out, so a copy keeps its own flag and
        /// a change to it is not reported as a difference.
        /// </summary>
        protected bool IsFixed2;

        /// <summary>
        /// ApplyDefaults sets this to 0. No other member here reads or writes it, and no property
        /// exposes it.
        /// </summary>
        protected int Variant;

        public Axis StepConnection {
            get { return StepConnectionValue; }
            set { StepConnectionValue = value; }
        }

        public bool IsFixed {
            get { return IsFixed2; }
            set { IsFixed2 = value; }
        }

        /// <summary>
        /// The parameter setters store the given object itself, unlike CopyFrom, which clones.
        /// Assigning one Parameter to two instances therefore makes them share it.
        /// </summary>
        public TFlex.Model.Parameter CollarDistance {
            get { return CollarDistanceValue; }
            set { CollarDistanceValue = value; }
        }

        public TFlex.Model.Parameter CollarLength {
            get { return CollarLengthValue; }
            set { CollarLengthValue = value; }
        }

        public TFlex.Model.Parameter PlateDistance {
            get { return PlateDistanceValue; }
            set { PlateDistanceValue = value; }
        }

        public TFlex.Model.Parameter PlateAngle {
            get { return PlateAngleValue; }
            set { PlateAngleValue = value; }
        }

        public TFlex.Model.Parameter PlateHeight {
            get { return PlateHeightValue; }
            set { PlateHeightValue = value; }
        }

        public TFlex.Model.Parameter PlateHoleDistance {
            get { return PlateHoleDistanceValue; }
            set { PlateHoleDistanceValue = value; }
        }

        public TFlex.Model.Parameter CollarThickness {
            get { return CollarThicknessValue; }
            set { CollarThicknessValue = value; }
        }

        public TFlex.Model.Parameter PlateThickness {
            get { return PlateThicknessValue; }
            set { PlateThicknessValue = value; }
        }

        #endregion

        #endregion

        #region Методы

        /// <summary>
        /// Устанавливает значения по-умолчанию всех свойств класса.
        /// </summary>
        protected void ApplyDefaults() {
            // Each call makes new Parameter objects, so instances built from defaults never share
            // one, and changing one instance's parameter leaves the others at their defaults.
            StepConnectionValue = Axis.Two;
            CollarDistanceValue = new TFlex.Model.Parameter( 10 );
            CollarLengthValue = new TFlex.Model.Parameter( 120 );
            PlateDistanceValue = new TFlex.Model.Parameter( 45 );
            PlateAngleValue = new TFlex.Model.Parameter( 60 );
            PlateHeightValue = new TFlex.Model.Parameter( 120 );
            PlateHoleDistanceValue = new TFlex.Model.Parameter( 15 );
            CollarThicknessValue = new TFlex.Model.Parameter( 10 );
            PlateThicknessValue = new TFlex.Model.Parameter( 10 );
            // Unlike CopyFrom and LoadFromPayload, this also resets the flag and the variant.
            IsFixed2 = false;
            Variant = 0;
        }

        /// <summary>
        /// Копирует значения из другого экземпляра.
        /// </summary>
        /// <param name="init">Исходный объект типа <see cref="ConnectorParameters2"/>.</param>
        protected void CopyFrom( ConnectorParameters2 init ) {
            // Each parameter goes through ParameterExtensions.Clone instead of a plain assignment, so this
            // instance is not handed the source's Parameter objects; the axis is a value type and
            // is assigned directly.
            StepConnectionValue = init.StepConnectionValue;
            CollarDistanceValue = global::App.Controls.ParameterExtensions.Clone( init.CollarDistanceValue );
            CollarLengthValue = global::App.Controls.ParameterExtensions.Clone( init.CollarLengthValue );
            PlateDistanceValue = global::App.Controls.ParameterExtensions.Clone( init.PlateDistanceValue );
            PlateAngleValue = global::App.Controls.ParameterExtensions.Clone( init.PlateAngleValue );
            PlateHeightValue = global::App.Controls.ParameterExtensions.Clone( init.PlateHeightValue );
            PlateHoleDistanceValue = global::App.Controls.ParameterExtensions.Clone( init.PlateHoleDistanceValue );
            CollarThicknessValue = global::App.Controls.ParameterExtensions.Clone( init.CollarThicknessValue );
            PlateThicknessValue = global::App.Controls.ParameterExtensions.Clone( init.PlateThicknessValue );
        }

        /// <summary>
        /// Initializes a new instance in its default state.
        /// </summary>
        protected ConnectorParameters2() {
            // Runs before any subclass constructor body. Every parameter field is therefore
            // already a new object when the subclass goes on to copy or load values.
            ApplyDefaults();
        }

        /// <summary>
        /// Wraps each value read from a BindingVarsFavoriteItemPayloadV1 in a new Parameter, so the
        /// instance shares no parameter object with the payload. The axis is assigned as is, and
        /// IsFixed2 and Variant keep their current values.
        /// </summary>
        protected void LoadFromPayload( BindingVarsFavoriteItemPayloadV1 init ) {
            StepConnectionValue = init.StepConnection;
            CollarDistanceValue = new TFlex.Model.Parameter( init.CollarDistance );
            CollarLengthValue = new TFlex.Model.Parameter( init.CollarLength );
            PlateDistanceValue = new TFlex.Model.Parameter( init.PlateDistance );
            PlateAngleValue = new TFlex.Model.Parameter( init.PlateAngle );
            PlateHeightValue = new TFlex.Model.Parameter( init.PlateHeight );
            PlateHoleDistanceValue = new TFlex.Model.Parameter( init.PlateHoleDistance );
            CollarThicknessValue = new TFlex.Model.Parameter( init.CollarThickness );
            PlateThicknessValue = new TFlex.Model.Parameter( init.PlateThickness );
        }

        /// <summary>
        /// Uses the same field-for-field mapping as the other overload, but for the base payload
        /// type. A field added to one overload needs adding to the other, and to CopyFrom and
        /// DiffersFrom. Otherwise it will be dropped on load or copy, or missed in comparison.
        /// </summary>
        protected void LoadFromPayload( BindingVarsBaseFavoriteItemPayload init ) {
            StepConnectionValue = init.StepConnection;
            CollarDistanceValue = new TFlex.Model.Parameter( init.CollarDistance );
            CollarLengthValue = new TFlex.Model.Parameter( init.CollarLength );
            PlateDistanceValue = new TFlex.Model.Parameter( init.PlateDistance );
            PlateAngleValue = new TFlex.Model.Parameter( init.PlateAngle );
            PlateHeightValue = new TFlex.Model.Parameter( init.PlateHeight );
            PlateHoleDistanceValue = new TFlex.Model.Parameter( init.PlateHoleDistance );
            CollarThicknessValue = new TFlex.Model.Parameter( init.CollarThickness );
            PlateThicknessValue = new TFlex.Model.Parameter( init.PlateThickness );
        }

        /// <summary>
        /// Every differing field sets the same Bit1 flag, so the result only says whether anything
        /// differs, not which field. Parameters are compared by their numeric values, so two
        /// separate but equal parameters, as made by CopyFrom or LoadFromPayload, count as equal.
        /// </summary>
        protected Options DiffersFrom( ConnectorParameters2 relative ) {
            // Starts at None and stays None only when the axis and all eight values match. For
            // example, two default instances give None, and setting one instance's PlateAngle to
            // 45 gives Bit1.
            var diff = Options.None;

            // A null relative throws a NullReferenceException here, before any parameter is read.
            if( StepConnectionValue != relative.StepConnectionValue ) {
                diff |= Options.Bit1;
            }

            // The doubles are compared with exact inequality. Values such as 0.1 + 0.2 and 0.3,
            // which differ only by rounding, therefore count as different.
            if( global::App.Controls.ParameterExtensions.GetDoubleValue( CollarDistanceValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.CollarDistanceValue ) ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( CollarLengthValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.CollarLengthValue ) ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( PlateDistanceValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.PlateDistanceValue ) ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( PlateAngleValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.PlateAngleValue ) ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( PlateHeightValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.PlateHeightValue ) ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( PlateHoleDistanceValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.PlateHoleDistanceValue ) ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( CollarThicknessValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.CollarThicknessValue ) ) {
                diff |= Options.Bit1;
            }

            if( global::App.Controls.ParameterExtensions.GetDoubleValue( PlateThicknessValue ) != global::App.Controls.ParameterExtensions.GetDoubleValue( relative.PlateThicknessValue ) ) {
                diff |= Options.Bit1;
            }

            return diff;
        }

        #endregion
    }
}

/*
 * Holds a stored favorite's connector settings: the base ConnectorParameters2 values plus one
 * FastenerOptions for the step connection. Each of the defaults, copy, payload-loading and
 * comparison methods pairs a base call with the matching call on that FastenerOptions, so both
 * parts are always covered. ReadXml and WriteXml map the same fields to XML child elements under
 * shared names, writing and parsing numbers in the invariant culture. A version attribute decides
 * whether ReadXml reads the children at all.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;

using TFlex.Model;

using App.Utilities;
using Stairs.Resources;

namespace Stairs.Favorites
{
    using Options = App.Utilities.Options;
    /// <summary>
    /// Представляет данные лестницы в формате "устарело 2".
    /// </summary>
    [Obfuscation( Exclude = false )]
    public class FavoritePayload : ConnectorParameters2 {

        /// <summary>
        /// Created in the constructor, and only BindingVars replaces it. Every paired method below
        /// reads or writes through it.
        /// </summary>
        private FastenerOptions bindingVars;

        #region Геттеры и сеттеры

        public FastenerOptions StepConnection()
        {
            return this.bindingVars;
        }

        /// <summary>
        /// Replaces the held FastenerOptions, so later CopyFrom, HasChanges and WriteXml calls work
        /// on the new instance.
        /// </summary>
        public void BindingVars( FastenerOptions value ) {
            this.bindingVars = value;
        }

        #endregion

        /// <summary>
        /// Создает экземпляр {<see cref="FavoritePayload"/>}.
        /// </summary>
        public FavoritePayload() :
            base() {
            this.bindingVars = new FastenerOptions();
        }

        /// <inheritdoc/>
        public void IsFixed() {
            // Restores defaults on both parts: ApplyDefaults on the base, then ResetDefaults on
            // the fastener options.
            this.ApplyDefaults();
            this.bindingVars.ResetDefaults();
        }

        /// <inheritdoc/>
        public void CopyFrom( FavoritePayload source ) {
            // Copies the base part first and then the fastener options. source must not be null,
            // because source.bindingVars is dereferenced directly.
            base.CopyFrom( source );
            this.bindingVars.CopyFrom( source.bindingVars );
        }

        /// <inheritdoc/>
        internal void LoadFromPayload( BindingVarsFavoriteItemPayloadV1 payload ) {
            // The same payload object feeds both the base loader and the fastener loader.
            base.LoadFromPayload( payload );
            this.bindingVars.LoadFromPayload( payload );
        }

        /// <inheritdoc/>
        internal void LoadWithConnector( BindingVarsWithConnectorFavoriteItemPayload payload ) {
            // Here the fastener options load from payload.Connector through LoadFromSidePayload,
            // not from the whole payload.
            base.LoadFromPayload( payload );
            this.bindingVars.LoadFromSidePayload( payload.Connector );
        }

        /// <summary>
        /// Возвращает результат сравнения текущего объекта с объектом {<paramref name="other"/>}.
        /// </summary>
        public Options HasChanges( FavoritePayload other ) {
            // The | operator evaluates both comparisons every time and merges their results, so
            // the fastener check runs even when the base part already differs.
            return base.DiffersFrom( other ) | this.bindingVars.DiffersFrom( other.bindingVars );
        }

        #region "Импорт и экспорт данных"

        /// <summary>
        /// Заполняет свойства данными из {<paramref name="node"/>}, созданными в более ранней версии ПО.
        /// </summary>
        public void ReadXml( XmlNode node ) {
            // The version starts at a default and is replaced by the attribute value when it can
            // be read. A missing attribute makes GetNamedItem return null, the Value access then
            // throws, and the empty catch keeps the default.
            var version = StringTable.LazyString53();
            try {
                version = node.Attributes.GetNamedItem( StringTable.LazyString140() ).Value;
            }
            catch {
            }
            // Any version other than the current Variant's text sets IsFixed2. This happens before
            // the check below, so the flag is set even when the children are then skipped.
            if ( version != this.Variant.ToString() ) {
                this.IsFixed2 = true;
            }
            // Child elements are read only for an empty version or the one listed version. For any
            // other version the method returns, with IsFixed2 the only possible change.
            if ( !( version == "" || version == StringTable.LazyString141() ) ) {
                return;
            }
            // Children are matched by element name in any order. Unknown names are ignored, and a
            // later element with the same name overwrites an earlier one. Numbers are parsed in
            // the invariant culture, so "12.5" gives 12.5. Text that does not parse throws a
            // FormatException out of this method after earlier children have already been applied.
            foreach ( XmlNode childNode in node.ChildNodes ) {
                var name = childNode.Name;
                if ( name == StringTable.LazyString641() ) {
                    this.StepConnectionValue = FragmentParameters.TextToStepConnection( childNode.InnerText );
                }
                else if ( name == StringTable.LazyString643() ) {
                    this.bindingVars.InsertHoles = FragmentParameters.TextToFlagMode( childNode.InnerText );
                }
                else if ( name == StringTable.LazyString644() ) {
                    this.bindingVars.InsertBolts = FragmentParameters.TextToFlagMode( childNode.InnerText );
                }
                else if ( name == StringTable.LazyString646() ) {
                    this.bindingVars.InsertWashers = FragmentParameters.TextToFlagMode( childNode.InnerText );
                }
                else if ( name == StringTable.LazyString648() ) {
                    this.bindingVars.StepHoleDiameter = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString649() ) {
                    this.bindingVars.Thread = childNode.InnerText;
                }
                else if ( name == StringTable.LazyString650() ) {
                    this.bindingVars.TensileStrengthClass = childNode.InnerText;
                }
                else if ( name == StringTable.LazyString642() ) {
                    this.CollarDistanceValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString247() ) {
                    this.CollarLengthValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString647() ) {
                    this.PlateDistanceValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString651() ) {
                    this.PlateAngleValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString645() ) {
                    this.PlateHeightValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString652() ) {
                    this.PlateHoleDistanceValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString653() ) {
                    this.CollarThicknessValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
                else if ( name == StringTable.LazyString591() ) {
                    this.PlateThicknessValue = new Parameter( double.Parse( childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture ) );
                }
            }
        }

        /// <summary>
        /// Выгружает сведения об объекте в формате "устарело 2" в указанный <paramref name="node"/> формат.
        /// </summary>
        /// <param name="node"> Выгружаемые данные.</param>
        /// <param name="suffix"> Индефикатор элемента id (название)</param>
        public void WriteXml( XmlNode node, string suffix = "" ) {

            // The element name is a fixed base name plus suffix, so the default empty suffix gives
            // the base name alone. node must sit inside a document, because OwnerDocument is null
            // when node is the XmlDocument itself.
            var element = node.OwnerDocument.CreateElement( StringTable.LazyString153() + suffix );
            var versionAttribute = node.OwnerDocument.CreateAttribute( StringTable.LazyString140() );
            // The version attribute holds the current Variant in invariant form. This is the value
            // ReadXml compares against when deciding whether to set IsFixed2.
            versionAttribute.InnerText = this.Variant.ToString( CultureInfo.InvariantCulture );
            element.Attributes.Append( versionAttribute );

            // Child names are the same keys ReadXml checks, so ReadXml can read the output back.
            // Enum values are written with ToString and read back through the FragmentParameters
            // text converters.
            var stepConnectionNode = node.OwnerDocument.CreateElement( StringTable.LazyString641() );
            stepConnectionNode.InnerText = this.StepConnectionValue.ToString();
            element.AppendChild( stepConnectionNode );

            var insertHolesNode = node.OwnerDocument.CreateElement( StringTable.LazyString643() );
            insertHolesNode.InnerText = this.bindingVars.InsertHoles.ToString();
            element.AppendChild( insertHolesNode );

            var insertBoltsNode = node.OwnerDocument.CreateElement( StringTable.LazyString644() );
            insertBoltsNode.InnerText = this.bindingVars.InsertBolts.ToString();
            element.AppendChild( insertBoltsNode );

            var insertWashersNode = node.OwnerDocument.CreateElement( StringTable.LazyString646() );
            insertWashersNode.InnerText = this.bindingVars.InsertWashers.ToString();
            element.AppendChild( insertWashersNode );

            var stepHoleDiameterNode = node.OwnerDocument.CreateElement( StringTable.LazyString648() );
            // Parameters are written as their double value in the invariant culture, matching the
            // invariant parse in ReadXml. A value of 12.5 is therefore written as "12.5"
            // regardless of the user's locale.
            stepHoleDiameterNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.bindingVars.StepHoleDiameter ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( stepHoleDiameterNode );

            var threadNode = node.OwnerDocument.CreateElement( StringTable.LazyString649() );
            // Thread and TensileStrengthClass are written as stored text without conversion.
            threadNode.InnerText = this.bindingVars.Thread;
            element.AppendChild( threadNode );

            var tensileStrengthClassNode = node.OwnerDocument.CreateElement( StringTable.LazyString650() );
            tensileStrengthClassNode.InnerText = this.bindingVars.TensileStrengthClass;
            element.AppendChild( tensileStrengthClassNode );

            var collarDistanceNode = node.OwnerDocument.CreateElement( StringTable.LazyString642() );
            collarDistanceNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.CollarDistanceValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( collarDistanceNode );

            var collarLengthNode = node.OwnerDocument.CreateElement( StringTable.LazyString247() );
            collarLengthNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.CollarLengthValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( collarLengthNode );

            var plateDistanceNode = node.OwnerDocument.CreateElement( StringTable.LazyString647() );
            plateDistanceNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.PlateDistanceValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( plateDistanceNode );

            var plateAngleNode = node.OwnerDocument.CreateElement( StringTable.LazyString651() );
            plateAngleNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.PlateAngleValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( plateAngleNode );

            var plateHeightNode = node.OwnerDocument.CreateElement( StringTable.LazyString645() );
            plateHeightNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.PlateHeightValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( plateHeightNode );

            var plateHoleDistanceNode = node.OwnerDocument.CreateElement( StringTable.LazyString652() );
            plateHoleDistanceNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.PlateHoleDistanceValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( plateHoleDistanceNode );

            var collarThicknessNode = node.OwnerDocument.CreateElement( StringTable.LazyString653() );
            collarThicknessNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.CollarThicknessValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( collarThicknessNode );

            var plateThicknessNode = node.OwnerDocument.CreateElement( StringTable.LazyString591() );
            plateThicknessNode.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue( this.PlateThicknessValue ).ToString( CultureInfo.InvariantCulture );
            element.AppendChild( plateThicknessNode );

            // The finished element is attached only here, after all children are built, so node
            // gains nothing if any earlier step throws.
            node.AppendChild( element );
        }
        #endregion

        // The letter accessor the payloads call: the one connector (StepConnection).
        public FastenerOptions A() => StepConnection();
    }
}

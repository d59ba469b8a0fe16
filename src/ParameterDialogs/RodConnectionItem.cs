/*
 * Wraps a connection entity and its rod catalog profile as a WPF dependency object whose string
 * properties feed a table row. The first constructor copies type, bolt diameter, strength class
 * and code from whichever entity subtypes the object matches. The second builds a stub entity from
 * the profile's Guid and sets only the abbreviation. The CLR properties expose getters only, so
 * values come from the constructors.
 */
using System;
using System.Reflection;
using System.Windows;
using App.Strings;

namespace ParameterDialogs
{
    public class RodConnectionItem : DependencyObject
    {
        /// <summary>
        /// Never null: both constructors either assign it or throw.
        /// </summary>
        private readonly D.ConnectionEntity _innerObject;
        private readonly a.CatalogItem _metalRodProfile;

        /// <summary>
        /// Property names and the defaults of Type and abbreviation both come from the string
        /// table.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register(
            StringTable.GetString510(), typeof(string), typeof(RodConnectionItem), new PropertyMetadata(StringTable.GetString86()));

        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty MetalRodAbbreviationProperty = DependencyProperty.Register(
            StringTable.GetString511(), typeof(string), typeof(RodConnectionItem), new PropertyMetadata(StringTable.GetString86()));

        /// <summary>
        /// These three have no default metadata, so their value stays null unless the entity type
        /// supplies it, and their getters then return null.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty BoltDiameterProperty = DependencyProperty.Register(
            StringTable.GetString512(), typeof(string), typeof(RodConnectionItem));

        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty CodeProperty = DependencyProperty.Register(
          StringTable.GetString346(), typeof(string), typeof(RodConnectionItem));

        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty StrengthClassProperty = DependencyProperty.Register(
          StringTable.GetString513(), typeof(string), typeof(RodConnectionItem));

        /// <summary>
        /// Either argument being null throws ArgumentNullException, with the parameter name taken
        /// from the string table.
        /// </summary>
        public RodConnectionItem(D.ConnectionEntity innerObject, a.CatalogItem metalRodProfile)
        {
            _innerObject = innerObject ?? throw new ArgumentNullException(StringTable.GetString508());
            _metalRodProfile = metalRodProfile ?? throw new ArgumentNullException(StringTable.GetString509());

            // The type checks are independent rather than else-if, so an entity matching several
            // of them has its values written once per match, the last match winning.
            if (innerObject is D.BoltSource indent)
            {
                // This branch sets Type and BoltDiameter only; the three below set strength class,
                // diameter and code instead.
                SetValue(TypeProperty, indent.Type);
                SetValue(BoltDiameterProperty, indent.BoltDiameter);
            }

            if (innerObject is D.BoltConnection mconnectionPlate)
            {
                SetValue(StrengthClassProperty, mconnectionPlate.StrengthClass);
                SetValue(BoltDiameterProperty, mconnectionPlate.BoltDiameter);
                SetValue(CodeProperty, mconnectionPlate.Code);
            }

            if (innerObject is D.BoltConnectionData notching)
            {
                SetValue(StrengthClassProperty, notching.StrengthClass);
                SetValue(BoltDiameterProperty, notching.BoltDiameter);
                SetValue(CodeProperty, notching.Code);
            }

            if (innerObject is D.ConnectionRecord boltedGusset)
            {
                SetValue(StrengthClassProperty, boltedGusset.StrengthClass);
                SetValue(BoltDiameterProperty, boltedGusset.BoltDiameter);
                SetValue(CodeProperty, boltedGusset.Code);
            }

            // Read without a null check on Description.
            SetValue(MetalRodAbbreviationProperty, metalRodProfile.Description.Abbreviation);
        }

        /// <summary>
        /// Used when no entity exists yet; InnerObject still ends up non-null, and Type, diameter,
        /// code and strength class keep their registered defaults.
        /// </summary>
        public RodConnectionItem(a.CatalogItem metalRodProfile)
        {
            _metalRodProfile = metalRodProfile ?? throw new ArgumentNullException(StringTable.GetString509());
            // The stub carries the profile's Guid.
            _innerObject = new D.RodConnectionStub(metalRodProfile.Guid);
            SetValue(MetalRodAbbreviationProperty, metalRodProfile.Description.Abbreviation);
        }

        [Obfuscation(Exclude = true)]
        public D.ConnectionEntity InnerObject
        {
            get { return _innerObject; }
        }

        [Obfuscation(Exclude = true)]
        public a.CatalogItem MetalRodProfile
        {
            get { return _metalRodProfile; }
        }

        [Obfuscation(Exclude = true)]
        public string Type
        {
            // Relies on the registered default, since no null check precedes ToString here.
            get { return GetValue(TypeProperty).ToString(); }
        }

        [Obfuscation(Exclude = true)]
        public string MetalRodAbbreviation
        {
            get { return GetValue(MetalRodAbbreviationProperty).ToString(); }
        }

        [Obfuscation(Exclude = true)]
        public string BoltDiameter
        {
            get { return GetValue(BoltDiameterProperty)?.ToString(); }
        }

        [Obfuscation(Exclude = true)]
        public string Code
        {
            get { return GetValue(CodeProperty)?.ToString(); }
        }

        [Obfuscation(Exclude = true)]
        public string StrengthClass
        {
            get { return GetValue(StrengthClassProperty)?.ToString(); }
        }
    }
}

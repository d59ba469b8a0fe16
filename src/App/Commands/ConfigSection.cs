/*
 * Holds the extension's settings as named sections of string name/value pairs.
 * ConfigSectionCollection owns an ordered list of ConfigSection objects, and each ConfigSection
 * owns an ordered list of ConfigEntry pairs. The collection constructor seeds eighteen default
 * sections, each built by a private factory that creates a section and fills it through SetValue.
 * Lookups by name scan the list with case-sensitive ordinal equality and take the first match. A
 * missing section comes back as null, while a missing parameter comes back as an empty string. An
 * XmlAttributeCollection extension reads one attribute and falls back to a string-table value when
 * it is absent.
 */
using System;
using System.Linq;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;

using App.Resources;

namespace App.Commands
{
    /// <summary>
    /// Расширения для работы с атрибутами XML.
    /// </summary>
    internal static class XmlAttributeExtensions
    {
        /// <summary>
        /// Получает значение атрибута <paramref name="name"/>; если атрибут отсутствует - значение по умолчанию.
        /// </summary>
        public static string GetAttributeOrEmpty(this XmlAttributeCollection attributes, string name) {
            // The fallback comes from the string table and is returned unchanged whenever the
            // attribute lookup finds nothing.
            string value = StringTable.GetString31();
            // The string indexer of XmlAttributeCollection returns null when no attribute has this
            // name, which leaves the fallback in place.
            XmlAttribute attribute = attributes[name];
            if (attribute != null) {
                value = attribute.Value;
            }
            return value;
        }
    }

    /// <summary>
    /// Секция параметров расширения.
    /// </summary>
    [DebuggerDisplay("Name: ={this.Name} Count: {this.Count}")]
    public sealed class ConfigSection
    {
        #region Компоненты

        /// <summary>
        /// Backing field for Name. Only code in this assembly can set it, and renaming a section
        /// that is already in a collection changes what the collection's name lookup finds.
        /// </summary>
        private string _name;

        public string Name {
            get {
                return this._name;
            }
            internal set {
                this._name = value;
            }
        }
        #endregion

        #region Параметры
        /// <summary>
        /// SetValue is the only way entries are added here and it never adds a name twice, so this
        /// equals the number of distinct parameter names.
        /// </summary>
        public int Count {
            get {
                return this._parameters.Count;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call, so editing the result leaves the section
        /// unchanged. ToDictionary throws ArgumentNullException if an entry was stored with a null
        /// name.
        /// </summary>
        public IDictionary<string, string> AsDictionary() {
            return this._parameters.ToDictionary(
                g => g.Name,
                g => g.Value
            );
        }

        /// <summary>
        /// Returns a new array of names in insertion order. A name keeps its position when its
        /// value is later overwritten.
        /// </summary>
        public string[] GetKeys() {
            List<string> lam = new List<string>();

            _parameters.ForEach( f => lam.Add(f.Name) );

            return lam.ToArray();
        }

        /// <summary>
        /// Reads a value by position in insertion order, so index 0 is the first name ever set.
        /// </summary>
        public string this[int index] {
            get {
                string value = string.Empty;


                // Only the upper bound is checked. An index at or past Count yields an empty
                // string, but a negative index reaches the list indexer and throws
                // ArgumentOutOfRangeException.
                if (index < _parameters.Count) {
                    value = _parameters[index].Value;
                }

                return value;
            }
        }

        /// <summary>
        /// An absent name and a name stored with an empty value both return an empty string, so
        /// callers cannot tell the two apart. A value stored as null comes back as null.
        /// </summary>
        public string GetValue(string name) {
            string value = string.Empty;


            // Matching is exact and case-sensitive, so "Key" and "key" are different parameters.
            ConfigEntry parameter = _parameters.Find( f => f.Name == name );
            if (parameter != null) {
                value = parameter.Value;
            }

            return value;
        }

        /// <summary>
        /// Works as an upsert. For example, SetValue("a", "1") followed by SetValue("a", "2")
        /// leaves one entry with value "2", and Count stays at 1.
        /// </summary>
        public void SetValue(string name, string value) {
            ConfigEntry parameter = _parameters.Find( f => f.Name == name );

            if (parameter == null) {
                // A new name is appended to the end, so it gets the next index and appears last in
                // GetKeys.
                _parameters.Add(new ConfigEntry(name, value));
            }
            else {
                // Overwrites the value in place. The entry keeps its original position.
                parameter.Value = value;
            }
        }

        #endregion

        /// <summary>
        /// The constructor is internal, so code outside the assembly obtains sections only through
        /// ConfigSectionCollection. The parameter list starts empty.
        /// </summary>
        internal ConfigSection(string name) {
            this.Name = name;
        }

        /// <summary>
        /// Параметры секции.
        /// </summary>
        private readonly List<ConfigEntry> _parameters = new List<ConfigEntry>();
    }

    /// <summary>
    /// A mutable name/value pair. Both constructors leave ReadOnly false: the first sets it
    /// explicitly, and the second relies on the bool default.
    /// </summary>
    [DebuggerDisplay("Name: {this.Name} Value: {this.Value}")]
    internal sealed class ConfigEntry 
    {
        #region Компоненты

        private string _name;

        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }

        private string _value;

        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }

        private bool _read_only;
        internal bool ReadOnly {
            get {
                return this._read_only;
            }
            set {
                this._read_only = value;
            }
        }
        #endregion

        public ConfigEntry() {
            this.ReadOnly = false;
        }

        /// <summary>
        /// Stores the name and value exactly as given, null included. ReadOnly keeps its default of
        /// false.
        /// </summary>
        public ConfigEntry(string name, string value) {
            this.Name = name;
            this.Value = value;
        }
    }


    /// <summary>
    /// Параметры.
    /// </summary>
    public sealed class ConfigSectionCollection 
    {
        #region Параметры
        /// <summary>
        /// Holds eighteen after construction and grows by one for each unknown name passed to
        /// GetOrAddSection.
        /// </summary>
        public int Count {
            get {
                return sections.Count;
            }
        }

        /// <summary>
        /// Unlike the ConfigSection index, an out-of-range index here throws
        /// ArgumentOutOfRangeException instead of yielding a default. Positions follow the order in
        /// which the constructor adds sections.
        /// </summary>
        public ConfigSection this[int index] {
            get {
                return this.sections[index];
            }
        }

        /// <summary>
        /// Получает секцию <see cref="ConfigSection"/> по имени секции - <paramref name="name"/>.
        /// </summary>
        public ConfigSection this[string name] {
            // Returns null when no section has the name, so callers must check for null. If
            // several sections share a name, the first in list order wins.
            get {
                return sections.Find( f => f.Name == name );
            }
        }

        /// <summary>
        /// Создает и возвращает секцию <see cref="ConfigSection"/> по имени секции - <paramref name="name"/> в случае ее отутствия.
        /// </summary>
        public ConfigSection GetOrAddSection(string name) {
            // Returns the existing section when the name is found. Otherwise it appends a new
            // empty section at the end. For example, an unknown name raises Count from 18 to 19,
            // and the new section is at index 18.
            ConfigSection section = this[name];
            if (this[name] != null) {
                return section;
            }

            section = new ConfigSection(name);
            this.sections.Add(section);
            return section;
        }
        #endregion

        /// <summary>
        /// Список секций параметров.
        /// </summary>
        private readonly List<ConfigSection> sections = new List<ConfigSection>();

        /// <summary>
        /// The order of these calls fixes each default section's index for the positional indexer
        /// and the order of the names in GetSectionNames.
        /// </summary>
        internal ConfigSectionCollection() {          
            this.sections.Add(this.CreateSettingsSection());
            this.sections.Add( this.CreateStorageSection() );

            this.sections.Add( this.CreateImplicitNamesSection() );
            this.sections.Add( this.CreateMaterialSection() );

            this.sections.Add( this.CreateComponentClassSection() );
            this.sections.Add( this.CreateProductSection() );

            this.sections.Add( this.CreateFormulaSection() );
            this.sections.Add( this.CreateDataProductSection() );

            this.sections.Add( this.CreateProductCreationSection() );
            this.sections.Add( this.CreateLibraryUpdateSection() );

            this.sections.Add( this.CreateColumnSection() );
            this.sections.Add( this.CreateArticleSection() );

            this.sections.Add( this.CreateUserMenuSection() );
            this.sections.Add( this.CreateSystemCommandsSection() );

            this.sections.Add(this.CreateResourcesSection());
			this.sections.Add(this.CreateQuantitySection());
            this.sections.Add(this.CreateMacroFieldsSection());
            this.sections.Add(this.CreateCategoriesSection());
        }

        private ConfigSection CreateSettingsSection() {
            // Each factory follows the same pattern: create a section named from the string table,
            // then add its default pairs through SetValue, which replaces an earlier value rather
            // than adding a duplicate.
            ConfigSection section = new ConfigSection(StringTable.GetString38());

            section.SetValue(StringTable.GetString39(), StringTable.GetString40());
            section.SetValue(StringTable.GetString41(), StringTable.GetString42());

            return section;
        }

        private ConfigSection CreateStorageSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString43());

            section.SetValue(StringTable.GetString44(), StringTable.GetString45());

            return section;
        }

        private ConfigSection CreateImplicitNamesSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString46());

            section.SetValue(StringTable.GetString47(), StringTable.GetString48());

            return section;
        }

        private ConfigSection CreateMaterialSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString49());

            section.SetValue(StringTable.GetString50(), StringTable.GetString51());

            return section;
        }

        private ConfigSection CreateComponentClassSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString52());

            section.SetValue(StringTable.GetString53(), StringTable.GetString54());

            return section;
        }

        private ConfigSection CreateProductSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString55());

            // Each key and its value come from the same string-table entry, so every parameter in
            // this section has a value equal to its name.
            section.SetValue(StringTable.GetString56(), StringTable.GetString56());
            section.SetValue(StringTable.GetString57(), StringTable.GetString57());
            section.SetValue(StringTable.GetString58(), StringTable.GetString58());
            section.SetValue(StringTable.GetString59(), StringTable.GetString59());

            return section;
        }

        private ConfigSection CreateFormulaSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString60());

            // SetValue overwrites on a repeated key, so this section's Count equals the number of
            // distinct keys among these calls, not the number of calls.
            section.SetValue(StringTable.GetString61(), StringTable.GetString62());
            section.SetValue(StringTable.GetString63(), StringTable.GetString64());
            section.SetValue(StringTable.GetString65(), StringTable.GetString66());
            section.SetValue(StringTable.GetString65(), StringTable.GetString66());
            section.SetValue(StringTable.GetString67(), StringTable.GetString68());
            section.SetValue(StringTable.GetString69(), StringTable.GetString70());
            section.SetValue(StringTable.GetString71(), StringTable.GetString72());
            section.SetValue(StringTable.GetString73(), StringTable.GetString74());
            section.SetValue(StringTable.GetString75(), StringTable.GetString76());
            section.SetValue(StringTable.GetString77(), StringTable.GetString78());
            section.SetValue(StringTable.GetString79(), StringTable.GetString80());

            return section;
        }

        private ConfigSection CreateDataProductSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString81());

            section.SetValue(StringTable.GetString82(), StringTable.GetString83());
            section.SetValue(StringTable.GetString84(), StringTable.GetString85());

            return section;
        }

        private ConfigSection CreateProductCreationSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString86());

            // The first value reuses the string-table entry that also supplies the first value of
            // the data-product section.
            section.SetValue(StringTable.GetString87(), StringTable.GetString83());
            section.SetValue(StringTable.GetString88(), StringTable.GetString89());

            return section;
        }

        private ConfigSection CreateLibraryUpdateSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString90());

            section.SetValue(StringTable.GetString91(), StringTable.GetString92());

            return section;
        }

        private ConfigSection CreateColumnSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString93());

            section.SetValue(StringTable.GetString94(), StringTable.GetString95());

            return section;
        }

        private ConfigSection CreateArticleSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString96());

            section.SetValue(StringTable.GetString97(), StringTable.GetString98());

            return section;
        }

        private ConfigSection CreateUserMenuSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString99());

            // Four default pairs, added in this order, which fixes their indexes 0 to 3.
            section.SetValue(StringTable.GetString100(), StringTable.GetString101());
            section.SetValue(StringTable.GetString102(), StringTable.GetString103());
            section.SetValue(StringTable.GetString104(), StringTable.GetString105());
            section.SetValue(StringTable.GetString106(), StringTable.GetString107());

            return section;
        }

        private ConfigSection CreateSystemCommandsSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString108());

            // The value shares its string-table entry with the value in the material section.
            section.SetValue(StringTable.GetString109(), StringTable.GetString51()); 

            return section;
        }


        private ConfigSection CreateResourcesSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString110());

            // Eleven pairs. Five of these values are reused by the quantity section under
            // different keys.
            section.SetValue(StringTable.GetString111(), StringTable.GetString112());
            section.SetValue(StringTable.GetString113(), StringTable.GetString114());
            section.SetValue(StringTable.GetString115(), StringTable.GetString116());
            section.SetValue(StringTable.GetString117(), StringTable.GetString118());
            section.SetValue(StringTable.GetString119(), StringTable.GetString120());
            section.SetValue(StringTable.GetString121(), StringTable.GetString122());
            section.SetValue(StringTable.GetString123(), StringTable.GetString124());
            section.SetValue(StringTable.GetString125(), StringTable.GetString126());
            section.SetValue(StringTable.GetString127(), StringTable.GetString128());
            section.SetValue(StringTable.GetString129(), StringTable.GetString130());
            section.SetValue(StringTable.GetString131(), StringTable.GetString132());

            return section;
        }
		
        private ConfigSection CreateQuantitySection() {
            ConfigSection section = new ConfigSection(StringTable.GetString133());

            // The first five values are the same string-table entries as the first five values of
            // the resources section, paired here with this section's own keys. Only the last value
            // is distinct.
            section.SetValue(StringTable.GetString134(), StringTable.GetString112());
            section.SetValue(StringTable.GetString135(), StringTable.GetString114());
            section.SetValue(StringTable.GetString136(), StringTable.GetString116());
            section.SetValue(StringTable.GetString137(), StringTable.GetString118());
            section.SetValue(StringTable.GetString138(), StringTable.GetString120());
            section.SetValue(StringTable.GetString139(), StringTable.GetString140());
			
            return section;
        }

        private ConfigSection CreateMacroFieldsSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString141());

            // As in the product section, each value equals its key.
            section.SetValue(StringTable.GetString142(), StringTable.GetString142());
            section.SetValue(StringTable.GetString143(), StringTable.GetString143());
            section.SetValue(StringTable.GetString144(), StringTable.GetString144());
            section.SetValue(StringTable.GetString145(), StringTable.GetString145());

            return section;
        }

        private ConfigSection CreateCategoriesSection() {
            ConfigSection section = new ConfigSection(StringTable.GetString146());

            // The two default category pairs. This is the last section, so it sits at index 17.
            section.SetValue(StringTable.GetString147(), StringTable.GetString148());
            section.SetValue(StringTable.GetString149(), StringTable.GetString150());

            return section;
        }
    }

}

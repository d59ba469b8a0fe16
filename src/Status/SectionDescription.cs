using System;
using System.Reflection;

using Newtonsoft.Json;

namespace Status
{
    /// <summary>
    /// Proporciona una descripci@@@@@@on acerca de la categoria de perfiles de
    /// vigas de la familia RalreRio.
    /// </summary>
    public class SectionDescription
    {
        private StatusCode type;

        /// <summary>
        /// String fields start empty rather than null, but the setters accept null, so the empty
        /// default only holds until something assigns null.
        /// </summary>
        private string abbreviation = string.Empty;

        private string name = string.Empty;

        private string standard = string.Empty;

        /// <summary>
        /// Obtiene o establece la clave del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string Abbreviation
        {
            get
            {
                return abbreviation;
            }

            set
            {
                abbreviation = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre completo del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre comple del estandar (ASTM, AISC, etc.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string Standard
        {
            get
            {
                return standard;
            }

            set
            {
                standard = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo o tipo de secci@@@@@@on al que pertenece este perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public StatusCode Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Crea una nueva instancia de <see cref="SectionDescription"/>.
        /// </summary>
        /// <param name="type">Tipo o secci@@@@@@on al que pertenece.</param>
        public SectionDescription(string abbreviation, string name, string standard, StatusCode type)
        {
            // Values are stored as given; null strings are not replaced with empty ones here.
            this.Abbreviation = abbreviation;
            this.Name = name;
            this.Standard = standard;
            this.Type = type;
        }

        /// <summary>
        /// Newtonsoft.Json uses this internal constructor when deserializing, then fills the
        /// properties through their public setters, so each string keeps its empty default when
        /// absent from the JSON.
        /// </summary>
        [JsonConstructor]
        internal SectionDescription()
        {
        }
    }
}

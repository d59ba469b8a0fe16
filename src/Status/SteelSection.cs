using Resources;

using Newtonsoft.Json;

using System;
using System.Net.Mime;
using System.Reflection;

namespace Status
{
    /// <summary>
    /// Representa un perfil de la t@@@@@@a de perfiles RalreRio.
    /// </summary>
    public class SteelSection
    {
        private int alignmentIcon;

        private Guid guid;

        /// <summary>
        /// Obtiene o establece la descripci@@@@@@on o @@@@@@err@@@@@@nea de informaci@@@@@@on referente
        /// al perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public SectionDescription Description
        {
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece las dimensiones del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public SectionDimensions Dimensions
        {
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece la ruta del archivo del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string FilePath
        {
            get;
            protected set;
        }

        /// <summary>
        /// Obtiene el identificador @@@@@@unico de este perfil en la t@@@@@@a de perfiles.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public int Id
        {
            get
            {
                return alignmentIcon;
            }

            protected set
            {
                alignmentIcon = value;
            }
        }

        /// <summary>
        /// Obtiene el @@@@@@o de este elemento.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public Guid Guid
        {
            get
            {
                return guid;
            }

            protected set
            {
                guid = value;
            }
        }

        /// <summary>
        /// Crea una nueva isntancia de la clase <see cref="SteelSection"/>.
        /// </summary>
        /// <param name="id">El identificador @@@@@@o de este perfil en la t@@@@@@a de perfiles.</param>
        /// <param name="guid">El @@@@@@o de este elemento.</param>
        public SteelSection(int id, Guid guid, string filePath)
            : this()
        {
            // Id and Guid go through the protected setters, so a subclass overriding nothing still
            // gets them set before the path is validated.
            this.Id = id;
            this.Guid = guid;
            // The path is validated here, so construction throws when the path is null, empty or
            // whitespace, after Id and Guid are already assigned.
            this.SetFilePath(filePath);
        }

        /// <summary>
        /// Establece la ruta de acceso del perfil.
        /// </summary>
        public void SetFilePath(string filePath)
        {
            string path;
            // Whitespace-only paths count as missing, not just null or empty ones.
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                path = filePath;
            }
            else
            {
                // A blank path throws ArgumentNullException even when the argument is an empty
                // string rather than null, so callers catching ArgumentException still see it.
                throw new ArgumentNullException(StringResources.ResourceString0());
            }

            // FilePath is only changed once the value has passed the check, so a failed call
            // leaves the previous path in place.
            this.FilePath = path;
        }

        /// <summary>
        /// Obtiene una copia de este perfil.
        /// </summary>
        public SteelSection Clone()
        {
            // The copy reuses the same Id and Guid, so the original and the clone compare as the
            // same catalogue entry by identity.
            var copy = new SteelSection(this.Id, this.Guid, this.FilePath);

            // Description is rebuilt field by field rather than shared, so editing the clone's
            // description leaves this instance untouched; this throws if Description has been set
            // to null.
            copy.Description = new SectionDescription()
            {
                Abbreviation = this.Description.Abbreviation,
                Name = this.Description.Name,
                Type = this.Description.Type,
                Standard = this.Description.Standard,
            };

            // Dimensions is rebuilt the same way; every dimension listed here must be kept in step
            // with SectionDimensions or new fields are silently dropped from clones.
            copy.Dimensions = new SectionDimensions()
            {
                Width = this.Dimensions.Width,
                Height = this.Dimensions.Height,
                BarWidth = this.Dimensions.BarWidth,
                FlangeThickness = this.Dimensions.FlangeThickness,
                Radius = this.Dimensions.Radius,
                Diameter = this.Dimensions.Diameter,
                FlangeRadius = this.Dimensions.FlangeRadius,
                FlangeTransitionRadius = this.Dimensions.FlangeTransitionRadius,
                FlangeGradient = this.Dimensions.FlangeGradient,
            };

            return copy;
        }

        /// <summary>
        /// Copia los datos de un perfil en esta instancia.
        /// </summary>
        public void CopyFrom(SteelSection beamProfile)
        {
            // A null source, or a source with null Description or Dimensions, resets the strings
            // here to null and the numbers and type to their defaults instead of throwing.
            this.Description.Abbreviation = beamProfile?.Description?.Abbreviation;
            this.Description.Name = beamProfile?.Description?.Name;
            // Type falls back to the zero value of StatusCode, which ParseSectionType also returns
            // for an unrecognized path.
            this.Description.Type = beamProfile?.Description?.Type ?? default;
            this.Description.Standard = beamProfile?.Description?.Standard;

            this.Dimensions.Width = beamProfile?.Dimensions?.Width ?? default;
            this.Dimensions.Height = beamProfile?.Dimensions?.Height ?? default;
            this.Dimensions.BarWidth = beamProfile?.Dimensions?.BarWidth ?? default;
            this.Dimensions.FlangeThickness = beamProfile?.Dimensions?.FlangeThickness ?? default;
            this.Dimensions.Radius = beamProfile?.Dimensions?.Radius ?? default;
            this.Dimensions.Diameter = beamProfile?.Dimensions?.Diameter ?? default;
            this.Dimensions.FlangeRadius = beamProfile?.Dimensions?.FlangeRadius ?? default;
            this.Dimensions.FlangeTransitionRadius = beamProfile?.Dimensions?.FlangeTransitionRadius ?? default;
            // Id, Guid and FilePath are deliberately not copied, so this instance keeps its own
            // identity and file.
            this.Dimensions.FlangeGradient = beamProfile?.Dimensions?.FlangeGradient ?? default;
        }

        /// <summary>
        /// Guarantees Description and Dimensions are never null right after construction; the
        /// public constructor chains here first.
        /// </summary>
        private SteelSection()
        {
            this.Description = new SectionDescription();
            this.Dimensions = new SectionDimensions();
        }
    }
}

/*
 * Describes an angle connection: bolt strength class and diameter, bolt counts in two directions,
 * angle length, two leg heights and bolt spacing. The code, hole pattern and identifiers come from
 * the base classes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Model
{
    public class AngleConnection : ConnectionBase
    {
        /// <summary>
        /// Leaves every property unassigned, including the strings annotated as non-null.
        /// </summary>
        private AngleConnection() {}

        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public String StrengthClass { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public String BoltDiameter { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        public Int32 VerticalBoltCount { get; set; }

        [ Obfuscation( Exclude = true ) ]
        public Int32 HorizontalBoltCount { get; set; }

        [ Obfuscation( Exclude = true ) ]
        public Double AngleLength { get; set; }

        /// <summary>
        /// Stored under the key H1, as LowerLegHeight is under H2. Renaming the property keeps the
        /// key, but changing the key means data written with H1 is no longer matched.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "H1" ) ]
        public Double UpperLegHeight { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "H2" ) ]
        public Double LowerLegHeight { get; set; }

        /// <summary>
        /// Kept separate from the inherited MetalRodProfileId and not set by the constructor.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        [ CanBeNull ]
        public Guid? AngleMetalRodGuid { get; set; }

        [ Obfuscation( Exclude = true ) ]
        public Double DistanceBetweenBolts { get; set; }

        /// <summary>
        /// angleMetalRodId goes to ConnectionBase as its id and ends up as MetalRodProfileId, while
        /// Id itself is a newly generated Guid.
        /// </summary>
        public AngleConnection(
            [ NotNull ] String code,
            [ NotNull ] Guid      angleMetalRodId,
            [ NotNull ] String    strengthClass,
            [ NotNull ] String    boltDiameter ) :
            base( angleMetalRodId,
                  code )
        {
            StrengthClass = strengthClass;
            BoltDiameter  = boltDiameter;
        }
    }
}

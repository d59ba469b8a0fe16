/*
 * Holds the bolt hole layout of a connection: X and Z offsets for two rows plus an edge distance.
 * All values are stored under short JSON keys.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;

namespace Model
{
    public class HolePatternLayout
    {
        /// <summary>
        /// All values start at zero. ConnectionBase creates one of these per connection.
        /// </summary>
        public HolePatternLayout() {}

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Ax0" ) ]
        public Double FirstRowOffsetX { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Ax1" ) ]
        public Double SecondRowOffsetX { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Az0" ) ]
        public Double FirstRowOffsetZ { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Az1" ) ]
        public Double SecondRowOffsetZ { get; set; }

        /// <summary>
        /// Stored as Eu. The JsonProperty names are the keys Json.NET reads and writes, so they
        /// must stay fixed, while the property names may change.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Eu" ) ]
        public Double EdgeDistance { get; set; }
    }
}

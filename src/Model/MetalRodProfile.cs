/*
 * Describes a metal rod profile section: a type, bolt diameter, flange width, height and
 * thickness, two hole gauges, four edge distances and three widths. Each numeric value is stored
 * under a short JSON key.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;

namespace Model
{
    public class MetalRodProfile : ModelEntity
    {
        /// <summary>
        /// Sets nothing, so Type stays unassigned.
        /// </summary>
        private MetalRodProfile() {}

        /// <summary>
        /// Has a private setter, so within this class only the constructor assigns it.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        public String Type { get; private set; }

        /// <summary>
        /// Unlike Type, this has a public setter and can be changed after construction.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        public String BoltDiameter { get; set; }

        /// <summary>
        /// Bp, Hp and Tp are the stored keys for flange width, profile height and flange thickness.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Bp" ) ]
        public Double FlangeWidth { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Hp" ) ]
        public Double ProfileHeight { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "Tp" ) ]
        public Double FlangeThickness { get; set; }

        /// <summary>
        /// The numbered keys follow the properties in order: U1 and U2 for the gauges, E1 to E4 for
        /// the edge distances, and W1 to W3 for the widths.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "U1" ) ]
        public Double FirstHoleGauge { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "U2" ) ]
        public Double SecondHoleGauge { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "E1" ) ]
        public Double FirstEdgeDistance { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "E2" ) ]
        public Double SecondEdgeDistance { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "E3" ) ]
        public Double ThirdEdgeDistance { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "E4" ) ]
        public Double FourthEdgeDistance { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "W1" ) ]
        public Double FirstWidth { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "W2" ) ]
        public Double SecondWidth { get; set; }

        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "W3" ) ]
        public Double ThirdWidth { get; set; }

        /// <summary>
        /// id becomes MetalRodProfileId through ModelEntity, while Id gets a new Guid. A profile's
        /// own Id therefore differs from the id passed here.
        /// </summary>
        public MetalRodProfile( Guid id, String type ) :
            base( id )
        {
            Type = type;
        }
    }
}

/*
 * Models a connection plate on top of ConnectionBase. It holds bolt strength class and diameter,
 * bolt counts, bolt spacing, angle length, a gauge distance and an optional angle profile
 * reference.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;

namespace Model
{
    public class ConnectionPlate : ConnectionBase
    {
        // ReSharper disable once UnusedMember.Local
        private ConnectionPlate() {}

        [ Obfuscation( Exclude = true ) ]
        public String StrengthClass { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        public String BoltDiameter { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        public Int32 VerticalBoltCount { get; set; }

        [ Obfuscation( Exclude = true ) ]
        public Int32 HorizontalBoltCount { get; set; }

        [ Obfuscation( Exclude = true ) ]
        public Double DistanceBetweenBolts { get; set; }

        [ Obfuscation( Exclude = true ) ]
        public Double AngleLength { get; set; }

        /// <summary>
        /// Stored under the short key U.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "U" ) ]
        public Double GaugeDistance { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        public Guid? AngleMetalRodGuid { get; set; }

        /// <summary>
        /// Unlike the other connection constructors, these parameters carry no null annotations.
        /// connectorMetalRodId becomes MetalRodProfileId through ConnectionBase and ModelEntity.
        /// </summary>
        public ConnectionPlate(
            String code,
            Guid   connectorMetalRodId,
            String strengthClass,
            String boltDiameter ) :
            base( connectorMetalRodId,
                  code )
        {
            StrengthClass = strengthClass;
            BoltDiameter  = boltDiameter;
        }
    }
}

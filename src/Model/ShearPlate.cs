/*
 * Models a shear plate with bolt strength class, diameter and count, a height, and a list of
 * widths kept in a private list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Model
{
    public class ShearPlate : ConnectionBase
    {
        /// <summary>
        /// Backing list for Widths. The constructor replaces it with a new list, which a readonly
        /// field allows inside a constructor.
        /// </summary>
        [ NotNull ]
        private readonly List<Double> kb = new List<Double>();

        private ShearPlate() {}

        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public String StrengthClass { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public String BoltDiameter { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        public Int32 BoltsCount { get; set; }

        [ Obfuscation( Exclude = true ) ]
        public Double Height { get; set; }

        /// <summary>
        /// Stored as W. The getter returns the live list. The setter appends instead of replacing,
        /// so setting {1, 2} and then {3} leaves {1, 2, 3}, and values set here bypass the AddWidth
        /// threshold.
        /// </summary>
        [ Obfuscation( Exclude = true ) ]
        [ JsonProperty( "W" ) ]
        [ NotNull ]
        public IEnumerable<Double> Widths
        {
            get
            {
                return kb;
            }
            set
            {
                kb.AddRange( value );
            }
        }

        public ShearPlate(
            [ NotNull ] String code,
            [ NotNull ] Guid      connectorMetalRodId,
            [ NotNull ] String    strengthClass,
            [ NotNull ] String    boltDiameter ) :
            base( connectorMetalRodId,
                  code )
        {
            StrengthClass = strengthClass;
            BoltDiameter  = boltDiameter;
            kb            = new List<Double>();
        }

        /// <summary>
        /// Drops any value not above 0.000001. For example, 0, -5 and 0.0000005 are ignored, while
        /// 0.5 is kept.
        /// </summary>
        public void AddWidth( Double value )
        {
            if( value > 0.000001 )
            {
                kb.Add( value );
            }
        }
    }
}

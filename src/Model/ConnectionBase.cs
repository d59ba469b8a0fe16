/*
 * Shared base for the connection types, adding a code and a hole pattern layout to the identifiers
 * from ModelEntity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using JetBrains.Annotations;

namespace Model
{
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    public abstract class ConnectionBase : ModelEntity
    {
        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public String Code { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public HolePatternLayout HolePattern { get; private set; }

        /// <summary>
        /// id is forwarded to ModelEntity as the profile id. Every connection built this way starts
        /// with its own HolePatternLayout, with all offsets at zero.
        /// </summary>
        protected ConnectionBase(
            [ NotNull ] Guid   id,
            [ NotNull ] String code )
            : base( id )
        {
            Code        = code;
            HolePattern = new HolePatternLayout();
        }

        /// <summary>
        /// Assigns neither Code nor HolePattern.
        /// </summary>
        protected ConnectionBase() {}
    }
}

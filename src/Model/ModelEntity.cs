/*
 * Root of all entities, holding an identity and a profile reference, both as Guid values with
 * private setters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using JetBrains.Annotations;

namespace Model
{
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    public abstract class ModelEntity
    {
        /// <summary>
        /// Id never comes from the caller: each construction draws a new Guid, and the argument is
        /// stored as MetalRodProfileId.
        /// </summary>
        protected ModelEntity(
            [ NotNull ] Guid metalRodProfileId )
        {
            Id                = Guid.NewGuid();
            MetalRodProfileId = metalRodProfileId;
        }

        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public Guid Id { get; private set; }

        [ Obfuscation( Exclude = true ) ]
        [ NotNull ]
        public Guid MetalRodProfileId { get; private set; }

        /// <summary>
        /// Assigns neither property.
        /// </summary>
        protected ModelEntity() {}
    }
}

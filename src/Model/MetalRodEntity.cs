/*
 * After the base constructor runs, this entity uses reflection to set a ModelEntity property,
 * named by a LocalizedStrings value, to the given id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using JetBrains.Annotations;
using Strings;

namespace Model
{
    public class MetalRodEntity : ModelEntity
    {
        private MetalRodEntity() {}

        public MetalRodEntity( [ NotNull ] Guid id ) :
            base( id )
        {
            AssignMetalRodProfileId( id );
        }

        /// <summary>
        /// Looks up a public instance property of ModelEntity by that name. GetSetMethod(true) also
        /// returns a private setter. If the property or its setter is absent, the null-conditional
        /// calls skip the assignment silently.
        /// </summary>
        private void AssignMetalRodProfileId( Guid id )
        {
            var property = typeof( ModelEntity ).GetProperty( LocalizedStrings.GetMetalRodProfileIdPropertyName(), BindingFlags.Instance | BindingFlags.Public );
            property?.GetSetMethod( true )
                    ?.Invoke( this,
                              new Object[]
                              {
                                  id
                              } );
        }
    }
}

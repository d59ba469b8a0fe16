/*
 * Gives one entry point to the four entity repositories. Each GetAngleConnections overload picks
 * its repository by the element type of the filter. It passes the filter straight to
 * IRepository<T>.GetItems, so a null filter returns everything. The constructor receives
 * ready-made repositories and only stores them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Model
{
    /// <summary>
    /// The overloads differ only in their parameter type, so a call must pass a typed filter or a
    /// null cast to one of the delegate types. A call with no argument matches all four and does
    /// not compile.
    /// </summary>
    public interface IConnectionRepository
    {
        IEnumerable<ConnectionPlate> GetAngleConnections( Func<ConnectionPlate, Boolean> filter = null );

        IEnumerable<AngleConnection> GetAngleConnections( Func<AngleConnection, Boolean> filter = null );

        IEnumerable<MetalRodProfile> GetAngleConnections( Func<MetalRodProfile, Boolean> filter = null );

        IEnumerable<ShearPlate> GetAngleConnections( Func<ShearPlate, Boolean> filter = null );
    }

    /// <summary>
    /// Holds no state beyond the four repositories and adds no caching or merging; each call goes
    /// straight to one repository.
    /// </summary>
    [ SuppressMessage( "ReSharper",
                       "BuiltInTypeReferenceStyle" ) ]
    internal class ConnectionRepository : IConnectionRepository
    {
        [ NotNull ]
        private readonly IRepository<ConnectionPlate> connectionPlateRepository;

        [ NotNull ]
        private readonly IRepository<AngleConnection> angleConnectionRepository;

        [ NotNull ]
        private readonly IRepository<MetalRodProfile> metalRodProfileRepository;

        [ NotNull ]
        private readonly IRepository<ShearPlate> shearPlateRepository;

        public ConnectionRepository( [ NotNull ] IRepository<ConnectionPlate> connectionPlateRepository,
                                     [ NotNull ] IRepository<AngleConnection> angleConnectionRepository,
                                     [ NotNull ] IRepository<MetalRodProfile> metalRodProfileRepository,
                                     [ NotNull ] IRepository<ShearPlate>      shearPlateRepository )
        {
            this.connectionPlateRepository = connectionPlateRepository;
            this.angleConnectionRepository = angleConnectionRepository;
            this.metalRodProfileRepository = metalRodProfileRepository;
            this.shearPlateRepository      = shearPlateRepository;
        }

        /// <summary>
        /// Returns ConnectionPlate items. For example,
        /// GetAngleConnections((Func&lt;ConnectionPlate, Boolean&gt;) null) yields every plate.
        /// </summary>
        public IEnumerable<ConnectionPlate> GetAngleConnections( Func<ConnectionPlate, Boolean> filter = null )
        {
            return connectionPlateRepository.GetItems( filter );
        }

        public IEnumerable<AngleConnection> GetAngleConnections( Func<AngleConnection, Boolean> filter = null )
        {
            return angleConnectionRepository.GetItems( filter );
        }

        /// <summary>
        /// Selected by a MetalRodProfile filter, and returns profiles from
        /// metalRodProfileRepository.
        /// </summary>
        public IEnumerable<MetalRodProfile> GetAngleConnections( Func<MetalRodProfile, Boolean> filter = null )
        {
            return metalRodProfileRepository.GetItems( filter );
        }

        public IEnumerable<ShearPlate> GetAngleConnections( Func<ShearPlate, Boolean> filter = null )
        {
            return shearPlateRepository.GetItems( filter );
        }
    }
}

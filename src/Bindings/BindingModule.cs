/*
 * Wires the connection data layer into a Ninject kernel. For each of the four entity types, reads
 * go through a Storage.IItemSource<T> bound to a file-reading repository. Change notifications go
 * to a Storage.IListObserver<T> bound to a StoreBase subclass, which is built with a logger and an
 * A.AppPaths value. IRepository<T> is served by the generic FilteredRepository<T>, which wraps a
 * Storage.IStore<T>, and ConnectionRepository gathers four such repositories behind
 * IConnectionRepository. Every binding uses singleton scope, so each resolved service is created
 * once and then shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Model;
using Ninject;
using Ninject.Modules;
using NLog;

namespace Bindings
{
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class AngleConnectionStore : StoreBase<AngleConnection>
    {
        /// <summary>
        /// Passes A.AppPaths.J as the table, the same value that AngleConnectionRepository reads
        /// from.
        /// </summary>
        public AngleConnectionStore( ILogger logger ) :
            base( logger, A.AppPaths.J ) {}
    }

    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class MetalRodProfileStore : StoreBase<MetalRodProfile>
    {
        /// <summary>
        /// Passes A.AppPaths.j as the table, the same value that MetalRodProfileRepository reads
        /// from.
        /// </summary>
        public MetalRodProfileStore( ILogger logger ) :
            base( logger, A.AppPaths.j ) {}
    }

    public class BindingModule : NinjectModule
    {
        /// <summary>
        /// The bindings do not depend on one another, so their order here does not matter. Ninject
        /// fills constructor arguments such as ILogger when a service is first requested.
        /// </summary>
        public override void Load()
        {
            // Item sources read entities from files. Singleton scope keeps one repository per
            // entity type, but each read still opens its file again.
            Bind<Storage.IItemSource<AngleConnection>>()
                .To<AngleConnectionRepository>()
                .InSingletonScope();
            Bind<Storage.IItemSource<ConnectionPlate>>()
                .To<ConnectionPlateRepository>()
                .InSingletonScope();
            Bind<Storage.IItemSource<MetalRodProfile>>()
                .To<MetalRodProfileRepository>()
                .InSingletonScope();
            Bind<Storage.IItemSource<ShearPlate>>()
                .To<ShearPlateRepository>()
                .InSingletonScope();

            // List observers receive changed lists of one entity type, with one shared store
            // instance per type.
            Bind<Storage.IListObserver<AngleConnection>>()
                .To<AngleConnectionStore>()
                .InSingletonScope();
            Bind<Storage.IListObserver<ConnectionPlate>>()
                .To<ConnectionPlateStore>()
                .InSingletonScope();
            Bind<Storage.IListObserver<MetalRodProfile>>()
                .To<MetalRodProfileStore>()
                .InSingletonScope();
            Bind<Storage.IListObserver<ShearPlate>>()
                .To<ShearPlateStore>()
                .InSingletonScope();

            // The open generic binding gives every IRepository<T> a FilteredRepository<T>; Ninject
            // then has to resolve its Storage.IStore<T> dependency for that entity type.
            Bind( typeof( IRepository<> ) )
                .To( typeof( FilteredRepository<> ) )
                .InSingletonScope();
            // The open generic binding above satisfies the four IRepository<T> constructor
            // arguments of ConnectionRepository.
            Bind<IConnectionRepository>()
                .To<ConnectionRepository>()
                .InSingletonScope();
        }
    }
}

namespace Model
{
    /// <summary>
    /// Store for shear plates, paired with ShearPlateRepository through the shared A.AppPaths.K
    /// value.
    /// </summary>
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class ShearPlateStore : StoreBase<ShearPlate>
    {
        public ShearPlateStore( ILogger logger ) :
            base( logger, A.AppPaths.K ) {}
    }

    /// <summary>
    /// Store for connection plates, paired with ConnectionPlateRepository through the shared
    /// A.AppPaths.i value.
    /// </summary>
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class ConnectionPlateStore : StoreBase<ConnectionPlate>
    {
        public ConnectionPlateStore( ILogger logger ) :
            base( logger, A.AppPaths.i ) {}
    }

    /// <summary>
    /// Receives lists through IListObserver&lt;T0&gt;.OnChanged and forwards them to Save. The
    /// logger may be null, but the table may not.
    /// </summary>
    public class StoreBase<T0> : Storage.IListObserver<T0>
    {
        [ CanBeNull ]
        private readonly ILogger logger;

        /// <summary>
        /// Set from the subclass constructor, for example A.AppPaths.K for ShearPlateStore.
        /// </summary>
        [ NotNull ]
        private readonly String table;

        protected StoreBase(
            [ CanBeNull ] ILogger logger,
            [ NotNull ] String table )
        {
            this.logger = logger;
            this.table  = table;
        }

        public void Save( IEnumerable<T0> data ) {}

        /// <summary>
        /// This is an explicit implementation, so OnChanged is reachable only through the
        /// interface. It passes the list to Save unchanged.
        /// </summary>
        void Storage.IListObserver<T0>.OnChanged( IEnumerable<T0> data )
        {
            Save( data );
        }
    }

    /// <summary>
    /// T0 is covariant, so an IRepository&lt;AngleConnection&gt; can be used where an
    /// IRepository&lt;ConnectionBase&gt; or IRepository&lt;ModelEntity&gt; is expected.
    /// </summary>
    public interface IRepository<out T0>
        where T0 : ModelEntity
    {
        /// <summary>
        /// A null filter means all items are returned.
        /// </summary>
        [ NotNull ]
        [ ItemNotNull ]
        IEnumerable<T0> GetItems( [ CanBeNull ] Func<T0, Boolean> filter = null );
    }

    /// <summary>
    /// Adapts a Storage.IStore&lt;T0&gt; to IRepository&lt;T0&gt; by reading items from
    /// base.GetStore().
    /// </summary>
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class FilteredRepository<T0> : Storage.StoreWrapper<T0>, IRepository<T0>
        where T0 : ModelEntity
    {
        [ NotNull ]
        private readonly Storage.IStore<T0> parameters;

        public FilteredRepository( [ NotNull ] Storage.IStore<T0> component ) :
            base( component )
        {
            parameters = component;
        }

        [ NotNull ]
        [ ItemNotNull ]
        public IEnumerable<T0> GetItems( [ CanBeNull ] Func<T0, Boolean> filter = null )
        {
            // Without a filter, the store's items are returned as they are. With a filter, Where
            // applies it lazily, so the predicate runs only while the caller enumerates. A filter
            // that rejects everything yields an empty sequence, not null.
            return filter == null ? base.GetStore()
                                        .GetItems()
                                  : base.GetStore()
                                        .GetItems()
                                        .Where( filter );
        }
    }
}

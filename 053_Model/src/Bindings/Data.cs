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
        public AngleConnectionStore( ILogger logger ) :
            base( logger, A.A.J ) {}
    }

    /// <summary>
    /// Store classes only forward to StoreBase, so nothing is written to the file they are given.
    /// </summary>
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class MetalRodProfileStore : StoreBase<MetalRodProfile>
    {
        public MetalRodProfileStore( ILogger logger ) :
            base( logger, A.A.j ) {}
    }

    public class BindingModule : NinjectModule
    {
        public override void Load()
        {
            // Every binding is a singleton, so each repository object and store object is created
            // once per kernel.
            Bind<A.J<AngleConnection>>()
                .To<AngleConnectionRepository>()
                .InSingletonScope();
            Bind<A.J<ConnectionPlate>>()
                .To<ConnectionPlateRepository>()
                .InSingletonScope();
            Bind<A.J<MetalRodProfile>>()
                .To<MetalRodProfileRepository>()
                .InSingletonScope();
            Bind<A.J<ShearPlate>>()
                .To<ShearPlateRepository>()
                .InSingletonScope();

            // Stores are registered beside the repositories for the same entity types, but their
            // Save does nothing, so nothing reaches the files.
            Bind<A.h<AngleConnection>>()
                .To<AngleConnectionStore>()
                .InSingletonScope();
            Bind<A.h<ConnectionPlate>>()
                .To<ConnectionPlateStore>()
                .InSingletonScope();
            Bind<A.h<MetalRodProfile>>()
                .To<MetalRodProfileStore>()
                .InSingletonScope();
            Bind<A.h<ShearPlate>>()
                .To<ShearPlateStore>()
                .InSingletonScope();

            // The open generic binding gives every IRepository<T> a FilteredRepository<T>; Ninject
            // then has to resolve its A.L<T> dependency for that entity type.
            Bind( typeof( IRepository<> ) )
                .To( typeof( FilteredRepository<> ) )
                .InSingletonScope();
            // ConnectionRepository takes the four IRepository instances resolved through the open
            // generic binding above.
            Bind<IConnectionRepository>()
                .To<ConnectionRepository>()
                .InSingletonScope();
        }
    }
}

namespace Model
{
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class ShearPlateStore : StoreBase<ShearPlate>
    {
        public ShearPlateStore( ILogger logger ) :
            base( logger, A.A.K ) {}
    }

    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class ConnectionPlateStore : StoreBase<ConnectionPlate>
    {
        public ConnectionPlateStore( ILogger logger ) :
            base( logger, A.A.i ) {}
    }

    /// <summary>
    /// Base for the stores; the logger and table name are kept but never used, so every save is
    /// dropped.
    /// </summary>
    public class StoreBase<T0> : A.h<T0>
    {
        [ CanBeNull ]
        private readonly ILogger logger;

        [ NotNull ]
        private readonly String table;

        protected StoreBase(
            [ CanBeNull ] ILogger logger,
            [ NotNull ] String table )
        {
            this.logger = logger;
            this.table  = table;
        }

        /// <summary>
        /// Has no body: calls finish at once and leave the data untouched, even when it is null.
        /// </summary>
        public void Save( IEnumerable<T0> data ) {}

        void A.h<T0>.A( IEnumerable<T0> data )
        {
            Save( data );
        }
    }

    public interface IRepository<out T0>
        where T0 : ModelEntity
    {
        [ NotNull ]
        [ ItemNotNull ]
        IEnumerable<T0> GetItems( [ CanBeNull ] Func<T0, Boolean> filter = null );
    }

    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class FilteredRepository<T0> : A.l<T0>, IRepository<T0>
        where T0 : ModelEntity
    {
        [ NotNull ]
        private readonly A.L<T0> parameters;

        public FilteredRepository( [ NotNull ] A.L<T0> component ) :
            base( component )
        {
            parameters = component;
        }

        [ NotNull ]
        [ ItemNotNull ]
        public IEnumerable<T0> GetItems( [ CanBeNull ] Func<T0, Boolean> filter = null )
        {
            // Items are loaded again on every call. Where is lazy, so the filter runs only as the
            // caller enumerates the result.
            return filter == null ? base.A()
                                        .A()
                                  : base.A()
                                        .A()
                                        .Where( filter );
        }
    }
}

namespace App.Bindings;
using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using M;
using c;
using d;
using k;
using StairsFavorites;
using Ninject;
using Ninject.Modules;
// 042's marker of the modules its start loads, and 027's favourites migration machinery, under this part's names: the
// migration steps (each bound also as the synchronizer's descriptor, IMigratorFactory), the favourites store's backup
// of a file being migrated (IFavoriteStore/FavoriteStore) and the record of the migrations run on it (FavoriteParser);
// FavoriteExporter runs them.
using ModuleRegistration = App.Selection.CommandMarkerAttribute;
using IMigratorFactory = FavoriteContracts.IFavoriteDescriptor;
using IFavoriteStore = FavoriteContracts.IFavoriteStateWriter;
using FavoriteStore = FavoriteContracts.LocalFavoriteStore;
using FavoriteParser = FavoriteContracts.FavoriteNameFile;
using FavoriteExporter = FavoriteContracts.FavoriteSynchronizer;
using StraightStairsV1Migration = App.Bindings.StraightStairsFavoriteMigrator;
using StraightStairsV2Migration = App.Bindings.StraightStairsFlightMigration;
using StraightStairsV3Migration = App.Bindings.StraightStairsMultiFlightMigration;
[ModuleRegistration]
internal class FavoritesModule : NinjectModule
{
    public override void Load()
    {
        // The stairs plug-in on 042's host interface, as 047's module binds its plug-in: the start finds it there.
        _ = this.Bind<App.Commands.IDocumentHost>().To<CommandHandler>().InSingletonScope();
        _ = this.Bind<LcsTransformCommand>().ToSelf().InTransientScope();
        _ = this.Bind<ParameterCommand>().ToSelf().InTransientScope();
        _ = this.Bind<FavoriteParser>().ToSelf().InTransientScope();
        _ = this.Bind<FavoriteExporter>().ToSelf().InTransientScope();
        // One store instance is shared by every command, parser and exporter, so favorites saved
        // through one are visible to the others.
        _ = this.Bind<IFavoriteStore>().To<FavoriteStore>().InSingletonScope();
        // Each step upgrades one version to the next, so an old payload passes V1 to V2 to V3 to
        // current.
        this.RegisterMigration<StraightStairsV1Migration, StraightStairsFavoriteItemPayloadV1, StraightStairsFavoriteItemPayloadV2>();
        this.RegisterMigration<StraightStairsV2Migration, StraightStairsFavoriteItemPayloadV2, StraightStairsFavoriteItemPayloadV3>();
        this.RegisterMigration<StraightStairsV3Migration, StraightStairsFavoriteItemPayloadV3, StraightStairsFavoriteItemPayload>();
        // If Kernel is null, these modules are not loaded.
        this.Kernel?.Load(new ConfigurationModule());
        this.Kernel?.Load(new DiagnosticsModule());
    }
    private void RegisterMigration<TMigration, TSource, TTarget>() where TMigration : class, IPayloadMigrator<TSource, TTarget> where TSource : class, new() where TTarget : class, new()
    {
        _ = this.Bind<TMigration>().ToSelf().InSingletonScope();
        _ = this.Bind<IPayloadMigrator<TSource, TTarget>>().To<TMigration>().InSingletonScope();
        // IMigratorFactory gets one binding per step, so it must be resolved as a collection.
        _ = this.Bind<IMigratorFactory>().To<PayloadMigrator<TMigration, TSource, TTarget>>().InSingletonScope();
    }
}

/*
 * Registers the profile services as singletons, so one loader, runner, saver and applied log are
 * shared. MigrationRunner receives every IFilterableSource binding as its sequence, so each new
 * migration needs one more binding line.
 */
using A;
using Storage;
using ProfileEntry = Status.SteelSection;
using Ninject.Modules;

namespace Profiles
{
    public class ProfileBindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IFilterableSource>().To<CProfileSwapMigration>().InSingletonScope();
            Bind<ITaggable>().To<AppliedMigrationLog>().InSingletonScope();
            Bind<IConditionalFilter>().To<MigrationRunner>().InSingletonScope();
            // The string argument supplies the loader's first path parameter.
            Bind<IItemSource<ProfileEntry>>().To<ProfileLoader>().InSingletonScope()
                .WithConstructorArgument(typeof(string), AppPaths.d);
            Bind<IRecordRepository>().To<ProfileRepository>().InSingletonScope();
            Bind<IListObserver<ProfileEntry>>().To<ProfileSaver>().InSingletonScope();
        }
    }
}

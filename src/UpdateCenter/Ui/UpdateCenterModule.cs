/*
 * Registers the update-center services with Ninject. The settings store and the version checker
 * are singletons that both receive the address read once from SR in the constructor. Both window
 * types are created anew on every request.
 */
using System;
using WELBETOR.RalreRio.UpdateCenter.Ui.AutomaticUpdatesChecking;
using Ninject.Modules;

namespace UpdateCenter.Ui
{
    public class UpdateCenterModule : NinjectModule
    {
        private readonly Uri _updatesCheckingUri;


        public UpdateCenterModule()
        {
            _updatesCheckingUri = new Uri(SR.UpdateCenterUri);
        }


        public override void Load()
        {
            Bind<IUpdateService>().To<UpdateSettingsStore>().InSingletonScope().WithConstructorArgument(typeof(Uri), _updatesCheckingUri);
            Bind<IUpdateChecker>().To<LatestVersionChecker>().InSingletonScope().WithConstructorArgument(typeof(Uri), _updatesCheckingUri);
            Bind<AutomaticUpdatesCheckingWindow>().ToSelf().InTransientScope();
            Bind<AutomaticUpdatesCheckingWindow2>().ToSelf().InTransientScope();
        }
    }
}

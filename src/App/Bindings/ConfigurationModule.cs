using A;
using L;
using Ninject;
using Ninject.Modules;

namespace App.Bindings
{
    /// <summary>
    /// The stairs plug-in's own services, which 009's module loads:
    /// one change notifier for the model and the panels (EventBus, also as the ChangeNotifier 057's
    /// model takes), the flight calculator, the step elements and the option lists.
    /// </summary>
    internal class ConfigurationModule : NinjectModule
    {
        public override void Load()
        {
            Bind<EventBus>().ToSelf().InSingletonScope();
            Bind<ChangeNotifier>().ToMethod(context => context.Kernel.Get<EventBus>()).InSingletonScope();
            Bind<FavoriteContext>().ToSelf().InSingletonScope();
            Bind<ChoiceProvider>().ToSelf().InSingletonScope();
            Bind<OptionResolver>().ToSelf().InSingletonScope();
        }
    }
}

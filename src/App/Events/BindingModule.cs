/*
 * Registers ChangeNotifier with Ninject as one shared IChangeNotifier instance per kernel.
 */
using Ninject.Modules;

namespace App.Events
{
    public class BindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IChangeNotifier>().To<ChangeNotifier>().InSingletonScope();
        }
    }
}

/*
 * Tells Ninject to resolve IModelOperation to one shared ServiceImplementation instance per
 * kernel.
 */
using Services;
using Ninject.Modules;

namespace ModelOperations
{
    public class ServiceBindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IModelOperation>().To<ServiceImplementation>().InSingletonScope();
        }
    }
}

using Ninject.Modules;

namespace App.Parameters
{
    /// <summary>
    /// Registers one shared ParameterFactory (the fragment service) for every IParameterFactory request.
    /// </summary>
    public class ServiceModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IParameterFactory>().To<ParameterFactory>().InSingletonScope();
        }
    }
}

using Ninject.Modules;

namespace App.Parameters
{
    /// <summary>
    /// Registers one shared FragmentService for every IFragmentService request.
    /// </summary>
    public class ServiceModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IFragmentService>().To<FragmentService>().InSingletonScope();
        }
    }
}

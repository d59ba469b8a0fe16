using Ninject.Modules;

namespace ParameterDialogs
{
    [m.ModuleRegistration]
    internal class CommandBindingModule : NinjectModule
        {
            /// <summary>
            /// A singleton scope means one plugin instance serves every command call and keeps its
            /// injected services.
            /// </summary>
            public override void Load() {
                Bind<M.IRibbonPlugin>().To<BoltArrayRibbonPlugin>().InSingletonScope();
            }
        }
}

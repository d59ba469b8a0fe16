/*
 * Ninject module that binds IDocumentHost to BoltArrayRibbonPlugin as a single shared instance.
 */
using Ninject.Modules;

namespace ParameterDialogs
{
    [App.Selection.CommandMarker]
    internal class CommandBindingModule : NinjectModule
        {
            public override void Load() {
                Bind<App.Commands.IDocumentHost>().To<BoltArrayRibbonPlugin>().InSingletonScope();
            }
        }
}

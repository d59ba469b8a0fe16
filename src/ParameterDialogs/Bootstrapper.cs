/*
 * Ninject module that sets how the kernel builds these types: the dialog and input classes resolve
 * as themselves, and four interfaces map to their implementations.
 */
using App.Naming;
using WELBETOR.RalreRio.Plugins.Railings.Controls.CustomPosts;
using M;
using Ninject.Modules;
using App.Commands;
using IPlugin = App.Commands.IDocumentHost;
using Storage;

namespace ParameterDialogs
{
    [App.Selection.CommandMarker]
    class Bootstrapper : NinjectModule
    {
        public override void Load()
        {
            Bind<FileNameInput>().ToSelf();
            Bind<CreateNewCustomPostWindow>().ToSelf();
            // InSingletonScope makes the kernel give every consumer one shared instance; the two
            // bindings above are transient, so each request gets a new object.
            Bind<IPathProvider>().To<PathProvider>().InSingletonScope();
            Bind<INameService>().To<NameService>().InSingletonScope();
            Bind<IStore<NameEntry>>().To<Store<NameEntry>>().InSingletonScope();
            Bind<IPlugin>().To<RailingCommands>().InSingletonScope();
        }  
    }
}

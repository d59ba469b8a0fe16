/*
 * Registers View3DCommandPlugin with Ninject as the single shared implementation of the document
 * host interface, created once per kernel.
 */
using Ninject;
using Ninject.Modules;
using M;
using m;
using ModuleMarker = App.Selection.CommandMarkerAttribute;
using PluginInterface = App.Commands.IDocumentHost;

namespace App.Codes
{
    [ModuleMarker]
    class PluginBindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<PluginInterface>().To<View3DCommandPlugin>().InSingletonScope();
        }
    }
}

using App.Commands;
using App.Selection;
using Ninject.Modules;

namespace RodConnections
{
    /// <summary>
    /// 050's marked module (047's form): binds the rod connections' plug-in to 042's host interface, so the start's
    /// scan of the assembly finds it and the plug-in adds its buttons and answers its command ids.
    /// </summary>
    [CommandMarker]
    internal class PluginBindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IDocumentHost>().To<FragmentPlugin>().InSingletonScope();
        }
    }
}

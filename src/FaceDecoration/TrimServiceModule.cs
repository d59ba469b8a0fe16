/*
 * When Ninject loads this module, it binds the IRibbonExtension (IDocumentHost) service to one
 * shared TrimRibbonHandler instance.
 */
using IRibbonExtension = App.Commands.IDocumentHost;
using Ninject.Modules;

namespace FaceDecoration
{
  [App.Selection.CommandMarker]
  public class TrimServiceModule : NinjectModule
  {
    public override void Load()
    {
      this.Bind<IRibbonExtension>().To<TrimRibbonHandler>().InSingletonScope();
    }
  }
}

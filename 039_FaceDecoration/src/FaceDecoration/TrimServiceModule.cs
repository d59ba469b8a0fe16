using IRibbonExtension = App.Commands.IDocumentHost;
using Ninject.Modules;

namespace FaceDecoration
{
  // Not marked for the start's scan ([ServiceModule] = 042's CommandMarker): the handler's button captions and the
  // commands' texts come from TrimResources, whose resource bundle is named by the encoded table StringPool and is not
  // in the repo, so registering its buttons would stop the start (see README).
  public class TrimServiceModule : NinjectModule
  {
    public override void Load()
    {
      // Singleton scope makes the ribbon handler, and the state it keeps, shared for the whole
      // session.
      this.Bind<IRibbonExtension>().To<TrimRibbonHandler>().InSingletonScope();
    }
  }
}

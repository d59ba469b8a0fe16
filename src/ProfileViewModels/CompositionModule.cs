/*
 * Ninject bindings for this feature: both dialog windows bind to themselves, and the document
 * handler and source interfaces map to ProfileService and DocumentFactory.
 */
using Ninject.Modules;
using DocumentAccess;
using WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui;

namespace ProfileViewModels
{
    [App.Selection.CommandMarker]
    public class CompositionModule : NinjectModule
    {
        public override void Load()
        {
            Bind<CreateCustomProfileWindow>().ToSelf();
            Bind<IDocumentHandler>().To<ProfileService>();
            Bind<EditCustomProfileWindow>().ToSelf();
            Bind<IDocumentSource>().To<DocumentFactory>();
        }
    }
}

using Ninject.Modules;

namespace ProfileImport
{
    /// <summary>
    /// The profile importer's updater of the active document's profiles (016's ProfileUpdater) is not in the build (see
    /// README): the importer gets none, and a saved untyped profile leaves the active document as it is.
    /// </summary>
    [App.Selection.CommandMarkerAttribute]
    internal class ProfileUpdaterModule : NinjectModule
    {
        public override void Load()
        {
            Bind<ProfileUpdating.IProfileUpdater>().ToMethod(_ => null);
        }
    }
}

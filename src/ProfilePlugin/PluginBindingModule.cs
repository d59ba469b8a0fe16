namespace ProfilePlugin
{
    using App.Commands;
    using App.Selection;

    /// <summary>
    /// Binds the plug-in as a host of the start, once.
    /// </summary>
    [CommandMarker]
    class PluginBindingModule : global::Ninject.Modules.NinjectModule
    {
        public PluginBindingModule() { }

        public override void Load()
        {
            Bind<IDocumentHost>().To<BeamProfilePlugin>().InSingletonScope();
        }
    }
}

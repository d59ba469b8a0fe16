namespace ProfilePlugin
{
    using App.Selection;

    /// <summary>
    /// Ninject module with no bindings; the constructor registers nothing.
    /// </summary>
    [CommandMarker]
    class PluginBindingModule : global::Ninject.Modules.NinjectModule
    {
        public PluginBindingModule() { }

        /// <summary>
        /// The plug-in, once for the start. It is not bound as a host of 042's interface: its second ribbon entry
        /// (the profile library) takes its caption and icons from resources whose names come from its encoded string
        /// table, which the repo has no resources for, so listing its commands would stop the whole start (as 048's).
        /// </summary>
        public override void Load()
        {
            Bind<BeamProfilePlugin>().ToSelf().InSingletonScope();
        }
    }
}

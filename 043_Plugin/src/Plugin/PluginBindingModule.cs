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
    }
}

namespace MetalImport {
    using Ninject.Modules;

    [App.Selection.CommandMarkerAttribute]
    class BindingModule : NinjectModule 
    {
        public override void Load()
        {
            // Singleton scope: every request from this kernel gets one shared resolver.
            Bind<IRodChooser>()
                .To<FirstMatchResolver>()
                .InSingletonScope();
            // The handler joins the host's import dialog as one of the plug-in's hosts.
            Bind<App.Commands.IDocumentHost>().To<Import3DPlugin>().InSingletonScope();

        }
    }
}

namespace MetalImport {
    using Ninject.Modules;

    [m.Module]
    class BindingModule : NinjectModule 
    {
        public override void Load()
        {
            // Singleton scope: every request from this kernel gets one shared MatchService.
            Bind<M.IMatchService>()
                .To<MatchService>()
                .InSingletonScope();

        }
    }
}

using Ninject.Modules;
namespace ProfileUpdating
{
    /// <summary>
    /// Ninject bindings needed to resolve IProfileUpdater; ProfileUpdater gets its
    /// IDistanceCalculator by constructor injection.
    /// </summary>
    [App.Selection.CommandMarkerAttribute]
    public class CustomRodBindingModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<IDistanceCalculator>().To(typeof(PointDistanceCalculator));
            this.Bind<IProfileUpdater>().To(typeof(ProfileUpdater));
            // The macro entry a profile drawing calls (DocumentApi.Save) reaches the updater through the container the
            // start builds (030's, process-wide).
            KernelHolder.SetKernel(Kernel.Get<Bootstrap.IResolver>());
        }
    }
}

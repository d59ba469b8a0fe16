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
        }
    }
}

using Ninject.Modules;

namespace FragmentSelection
{
	/// <summary>
	/// Registers the 3D view plug-in as a singleton, so every IPlugin request gets one shared
	/// instance.
	/// </summary>
	[m.BindingModule]
	public class ServiceBindingModule : NinjectModule
	{
		public override void Load()
		{
			Bind<M.IPlugin>().To<View3DPlugin>().InSingletonScope();
		}
	}
}

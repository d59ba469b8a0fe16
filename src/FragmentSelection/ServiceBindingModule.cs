/*
 * Registers View3DPlugin as the single shared IDocumentHost instance for the container.
 */
using Ninject.Modules;

namespace FragmentSelection
{
	[App.Selection.CommandMarker]
	public class ServiceBindingModule : NinjectModule
	{
		public override void Load()
		{
			Bind<App.Commands.IDocumentHost>().To<View3DPlugin>().InSingletonScope();
		}
	}
}

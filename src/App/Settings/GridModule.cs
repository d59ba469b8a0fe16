using App.Selection;
using Ninject.Modules;


namespace App.Settings
{
	/// <summary>
	/// The attribute gets it registered; it binds the grating plug-in.
	/// </summary>
	[CommandMarker]
	public class GridModule : NinjectModule
	{
		/// <summary>Binds the grating plug-in to 042's host interface, as one instance (as 047's module does).</summary>
		public override void Load()
		{
			Bind<App.Commands.IDocumentHost>().To<GridPlugin>().InSingletonScope();
		}
	}
}

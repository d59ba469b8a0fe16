using App.Selection;
using Ninject.Modules;


namespace App.Settings
{
	/// <summary>
	/// Empty module; the attribute alone gets it registered, and it adds no bindings.
	/// </summary>
	[CommandMarker]
	public class GridModule : NinjectModule
	{
	}
}

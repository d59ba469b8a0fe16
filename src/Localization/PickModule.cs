/*
 * Registers ProfileVariableCommand for IPickService under a name, building a new instance on each
 * resolve.
 */
using D;
using App.Ranges;
using Localization2;
using Ninject.Modules;

namespace Localization
{
	public class PickModule : NinjectModule
	{
		public override void Load()
		{
			base.Bind<IPickService>().To<ProfileVariableCommand>().InTransientScope().Named(ResourceStrings.CachedText000());
		}
	}
}

/*
 * Registers the plugin's types with Ninject: PointPatternCommand, ProgressCommand and
 * SpiralStairsFavoriteEditor get a new instance per resolution, while ICommandHandler resolves to
 * one shared SpiralStairsCommands.
 */
using Ninject.Modules;
using App.Modeling;
using M;
using m;

using ModuleRegistration = App.Selection.CommandMarkerAttribute;
using ICommandHandler = App.Commands.IDocumentHost;
namespace App.Options
{
	[ModuleRegistration]
	internal class SpiralStairsModule : NinjectModule
	{
		#region NinjectModule

		public override void Load()
		{
			Bind<PointPatternCommand>().ToSelf().InTransientScope();
			Bind<ProgressCommand>().ToSelf().InTransientScope();
			Bind<SpiralStairsFavoriteEditor>().ToSelf().InTransientScope();
			// Singleton scope keeps one handler, so its Actions map and pendingFragment last as
			// long as the container.
			Bind<ICommandHandler>().To<SpiralStairsCommands>().InSingletonScope();
		}

		#endregion // NinjectModule
	}
}

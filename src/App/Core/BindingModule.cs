/*
 * Registers four interface-to-implementation bindings with Ninject: the feature builder gets a new
 * instance per request, and the other three each share a single instance.
 */
using App.Utilities;
using Ninject.Modules;
using Stairs.Favorites;

namespace App.Core
{
    public class BindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IFeatureBuilder>().To<MetalRodBuilder>().InTransientScope();
            Bind<IApplier>().To<StairsParameterCalculator>().InSingletonScope();
            Bind<IEvaluator>().To<SpacingCalculator>().InSingletonScope();
            Bind<IProfileSource>().To<StepDivider>().InSingletonScope();
        }
    }
}

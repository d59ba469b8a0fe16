/*
 * Registers the converter's services with a Ninject kernel. Load maps each interface or base type
 * to its implementation, marking most as one shared instance per kernel and leaving the rest
 * transient, then calls helpers that bind topology matchers, locators and model operations.
 * Locators and operations each share one interface and are told apart by names taken from the
 * string table, so consumers must ask for them by those names.
 */
using App.ExternalImport;
using App.FragmentModel;
using M;
using Ninject.Modules;
using Ninject.Syntax;
using StringStore;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using MA = App.Commands.IDocumentHost;
using MN = App.Selection.CommandMarkerAttribute;

namespace ObjectsConverter.Localization
{
    [MN]
    internal class BindingModule : NinjectModule
    {
        /// <summary>
        /// Ninject calls this when the module is loaded into a kernel. Bindings are only recorded
        /// here and instances are built later, on first request, so the order of these calls does
        /// not change which objects get created.
        /// </summary>
        public override void Load()
        {
            // One plugin instance per kernel, so every component asking for MA receives the same
            // object.
            this.Bind<MA>().To<ConverterPlugin>()
                .InSingletonScope();

            // No scope is given, so Ninject builds a new DocumentProcessor for each request,
            // unlike the singletons around it.
            this.Bind<IConversionHost>().To<DocumentProcessor>();
            this.Bind<FirstStep>().To<ExternalOperationImporter>();

            ((IBindingInSyntax<CodeLookup>)this.Bind<CodeLookup>().ToSelf()).InSingletonScope();
            this.Bind<ConverterBase>().To<ProfileDocumentConverter>()
                .InSingletonScope();

            this.Bind<IFragmentSource>().To<FragmentConverter>();

            this.Bind<IPlacementHandler>().To<FragmentPlacer>();
            // The profile catalogue and the operation factory the steps are handed (bound nowhere
            // else): 023's repository and 015's placer behind them.
            this.Bind<D.IDocumentContext>().To<D.ProfileDocumentContext>();
            this.Bind<IOperationFactory>().To<OperationFactory>();
            ((IBindingInSyntax<VariableMap>)this.Bind<VariableMap>().ToSelf()).InSingletonScope();
            (this.Bind<App.FragmentModel.FragmentProcessor>().To<FragmentVariableCopier>())
                .InSingletonScope();
            this.Bind<FourthStep>().To<FragmentLcsFixer>();
            this.Bind<ConverterOptions>().To<SelectionSet>()
                .InSingletonScope();
            this.Bind<FifthStep>().To<FragmentOperationRunner>()
                .InSingletonScope();
            (this.Bind<ConversionRules>().To<FragmentInfoFactory>())
                .InSingletonScope();
            // Fully qualified because App.FragmentModel also declares a FragmentProcessor and both
            // namespaces are imported, so the bare name would be ambiguous and would not compile.
            this.Bind<IExportNotifier>().To<App.ExternalImport.FragmentProcessor>()
                .InSingletonScope();
            this.Bind<SeventhStep>().To<FragmentImporter>()
                .InSingletonScope();

            ((IBindingInSyntax<QuaternaryReplacementMap>)this.Bind<QuaternaryReplacementMap>().To<QuaternaryReplacementMap>()).InSingletonScope();
            ((IBindingInSyntax<PrimaryReplacementMap>)this.Bind<PrimaryReplacementMap>().To<PrimaryReplacementMap>()).InSingletonScope();
            ((IBindingInSyntax<TextLookup>)this.Bind<TextLookup>().To<TextLookup>()).InSingletonScope();
            (this.Bind<SymbolMap>().ToSelf())
                .InSingletonScope();
            (this.Bind<ReverseNameMap>().ToSelf())
                .InSingletonScope();

            this.BindComparers();
            this.BindLocators();
            this.BindOperations();
        }

        private void BindComparers()
        {
            // Each closed generic form of TopolMatcher is a separate binding, so a request for the
            // matcher of one element type gets only its own comparer.
            this.Bind<TopolMatcher<ModelEdge>>().To<ModelEdgeComparer>()
                .InSingletonScope();
            this.Bind<TopolMatcher<ModelVertex>>().To<ModelVertexComparer>()
                .InSingletonScope();
            this.Bind<TopolMatcher<ModelFace>>().To<FaceComparer>()
                .InSingletonScope();
            this.Bind<TopolMatcher<LCS>>().To<LcsComparer>()
                .InSingletonScope();
        }

        private void BindLocators()
        {
            this.Bind<TopolResolver>().To<TimedTopolLocatorLogger>()
                .InSingletonScope();

            // Three bindings share ITopolLocator, so an unnamed request for a single locator is
            // ambiguous. Each locator is resolved by its string-table name, and changing an entry
            // breaks any lookup that uses it.
            this.Bind<ITopolLocator>().To<EdgeLocator>()
                .InSingletonScope()
                .Named(StringTable.StringAt3());

            this.Bind<ITopolLocator>().To<VertexLocator>()
                .InSingletonScope()
                .Named(StringTable.StringAt4());

            this.Bind<ITopolLocator>().To<FaceLocator>()
                .InSingletonScope()
                .Named(StringTable.StringAt5());
        }

        private void BindOperations()
        {
            this.Bind<IOperationExecutor>().To<TimedOperationLogger>()
                .InSingletonScope();

            // Uses the same named-binding scheme as the locators, applied to IModelOperation.
            this.Bind<IModelOperation>().To<BasePointSnapper>()
                .InSingletonScope()
                .Named(StringTable.StringAt6());

            this.Bind<IModelOperation>().To<OnSurfacePointParameterizer>()
                .InSingletonScope()
                .Named(StringTable.StringAt7());
        }
    }
}

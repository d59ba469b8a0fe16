using App.Pipeline;
using App.Requests;
using J;
using K;
using k;
using Ninject;
using Ninject.Modules;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Pipeline
{
    /// <summary>
    /// 028's converter as its module binds it, on a recording corrugated tube builder: what a request carries reaches
    /// the builder, and the view state takes the builder's view (and, for a named request, its options).
    /// </summary>
    [Collection(nameof(Services.HostCollection))]
    public class ModelingServiceTests
    {
        /// <summary>
        /// One stub stands for every builder the service module binds. Only the corrotube calls
        /// record; the others return null.
        /// </summary>
        private sealed class Builder : ICorrotubeBuilder, ICorrotubeResult, IGenirTubeBuilder, IShovelPartsBuilder, IPlatesBuilder, ITargetFragmentBuilder, ILcsPointBuilder, INativeApiApplicator
        {
            public CorrotubeParametersBase Given;
            public readonly ViewModel View = new ViewModel();
            /// <summary>
            /// Both flags are true, so the named state's options can be told apart from the LCS
            /// request's default, whose First is false.
            /// </summary>
            public readonly DisplayOptions Options = new DisplayOptions(true, true);

            /// <summary>
            /// Each call overwrites Given, so after two conversions only the last request's
            /// parameters remain.
            /// </summary>
            public ICorrotubeResult A(LcsCorrotubeParameters parameters) { Given = parameters; return this; }
            public ICorrotubeResult A(NamedCorrotubeParameters parameters) { Given = parameters; return this; }
            ViewModel ICorrotubeResult.A() => View;
            DisplayOptions ICorrotubeResult.a() => Options;
            public JE A(D.RequestDataContext data, Document document, LCS lcs, string name, BasePoint3D basePoint, bool enabled) => null;
            public G.CreatedParts A(Document document, Path3D path, D.RequestDataContext data, BaseDirection direction, Parameter parameter, G.PathResultMode resultMode, bool allowReuse) => null;
            public CreatedPlates A(Document d, D.RequestDataContext data, PointsLCS l, BaseDirection r, BasePoint3D p, G.PointsRequestKind k, G.PlateOrientation m, bool v, Parameter a, Parameter b, Parameter c, bool e) => null;
            public CreatedPlates A(Document d, D.RequestDataContext data, PointsLCS l, BaseDirection r, ModelPoint3D f, ModelPoint3D s, BasePoint3D p, G.PointsRequestKind k, G.PlateOrientation m, bool v, Parameter a, Parameter b, Parameter c, bool e) => null;
            public CreatedPlates A(Document d, D.RequestDataContext data, PointsLCS l, BaseDirection r, ModelPoint3D f, ModelPoint3D s, ModelPoint3D t, BasePoint3D p, G.PointsRequestKind k, G.PlateOrientation m, bool v, Parameter a, Parameter b, Parameter c, bool e) => null;
            public f.BuiltFragment A(Document document, i.ModelTarget target, FragmentSize size, ModelObject second) => null;
            public f.BuiltFragment A(Document d, i.ModelTarget t, ModelObject p, ModelObject s, ModelObject q, ModelObject f, ModelObject g) => null;
            public f.BuiltFragment A(Document d, i.ModelTarget t, ModelObject p, ModelObject s, ModelObject f, ModelObject g) => null;
            public CreatedLcs A(Document document, kD owner, LCS lcs) => null;
            public CreatedLcs A(Document document, kD owner, Node3D node) => null;
            public CreatedLcs A(Document document, kD owner, TopolReference vertex) => null;
        }

        private sealed class BuilderModule : NinjectModule
        {
            private readonly Builder builder;
            public BuilderModule(Builder builder) => this.builder = builder;

            public override void Load()
            {
                Bind<NLog.ILogger>().ToMethod(c => NLog.LogManager.CreateNullLogger());
                // Every interface resolves to the one instance, so whichever builder the converter
                // calls, it reaches this recorder.
                Bind<ICorrotubeBuilder>().ToMethod(c => builder);
                Bind<IGenirTubeBuilder>().ToMethod(c => builder);
                Bind<IShovelPartsBuilder>().ToMethod(c => builder);
                Bind<IPlatesBuilder>().ToMethod(c => builder);
                Bind<ITargetFragmentBuilder>().ToMethod(c => builder);
                Bind<ILcsPointBuilder>().ToMethod(c => builder);
                Bind<INativeApiApplicator>().ToMethod(c => builder);
            }
        }

        [Fact]
        public void NamedRequest_ReachesTheBuilder_AndTheViewStateTakesItsOptions_TheLcsRequestKeepsTheDefault()
        {
            var builder = new Builder();
            // The converter comes from the service module as bound, with only the builders
            // replaced.
            var converter = new StandardKernel(new ServiceBindingModule(), new BuilderModule(builder)).Get<IModelConverter>();
            Document document = Application.NewDocument();
            var face = new ModelFace();
            var named = new NamedRequest(document, new ModelHost(), new JE()) { Label = "N1", Opposite = false, PrimaryFace = face, IsActive = true };

            // Given is checked below its type here, before the LCS conversion overwrites it.
            ModelViewState state = converter.Convert(named);
            var given = Assert.IsType<NamedCorrotubeParameters>(builder.Given);
            // The second conversion replaces Given, which the later IsType check on
            // LcsCorrotubeParameters relies on.
            ModelViewState lcsState = converter.Convert(new LcsLookupRequest(document, new ModelHost(), new PointsLCS(document)));

            Assert.Equal("N1", given.Label);
            Assert.False(given.Opposite);
            Assert.Same(face, given.PrimaryFace);
            Assert.True(given.IsActive);
            // Assert.Same requires the state to hold the builder's own objects.
            Assert.Same(builder.View, state.View);
            Assert.Same(builder.Options, state.Options);
            Assert.IsType<LcsCorrotubeParameters>(builder.Given);
            // The LCS request's state keeps the default options rather than the builder's (true,
            // true).
            Assert.False(lcsState.Options.First);
        }
    }
}

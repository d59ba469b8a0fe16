using System;
using System.IO;
using System.Linq;
using App.Utilities;
using Stairs.Favorites;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.Stairs
{
    /// <summary>
    /// 057's spiral-staircase assembly builder as the started plug-in's container creates it (AssemblyModelBuilder over
    /// the FragmentSettings of the model context): built at an LCS, the assembly fragment is fixed to it and the
    /// settings' sizes are written into its variables. The assembly's fragment file is a stand-in document with those
    /// variables (the part's hidden names); the stair catalogue is an empty file.
    /// </summary>
    [Collection("AppPaths")]
    public class SpiralStairsBuildTests
    {
        private readonly StartedPlugin started;

        public SpiralStairsBuildTests(StartedPlugin started) => this.started = started;

        [Fact]
        public void BuildFromLcs_FixesTheAssemblyAtTheLcs_AndWritesItsSizesAndItsCatalogueStep()
        {
            StraightStairsBuildTests.WriteStairCatalogue();
            BuildAndCheck(
                builder => Assert.Equal(300, builder.Settings.Reference.GetWidth()),
                assembly =>
                {
                    Assert.Equal(40, assembly.GetVariableValue("LazyString242", false).RealValue.Value);
                    // the step's catalogue profile (300 x 30, its wall 3) weighs 15.26 kg a metre of steel
                    Assert.Equal(15.26, assembly.GetVariableValue("WeightLazyString243", false).RealValue.Value, 2);
                });
        }

        [Fact]
        public void BuildFromLcs_WithAStepOfNoProfile_WritesItsHeight()
        {
            StraightStairsBuildTests.WriteStairCatalogue();
            BuildAndCheck(
                builder => builder.Settings.Reference = new j.ElementHandle { Designation = "Step", Width = 280, Height = 50 },
                assembly => Assert.Equal(50, assembly.GetVariableValue("LazyString242", false).RealValue.Value));
        }

        private void BuildAndCheck(Action<AssemblyModelBuilder> checkBuilder, Action<Fragment3D> checkAssembly)
        {
            string file = Path.GetFullPath(SpiralStairsKeys.SpindleKeyPrimary);
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                source.CreateRealVariable("LazyString230", 0);
                source.CreateRealVariable("LazyString233", 0);
                source.CreateRealVariable("LazyString242", 0);
                source.CreateRealVariable("WeightLazyString243", 0);
                Document document = Application.NewDocument();
                var builder = started.Container.Resolve<AssemblyModelBuilder>();
                checkBuilder(builder);
                builder.Settings.Length = new Parameter(2400);
                builder.Settings.Depth = new Parameter(900);
                var lcs = new PointsLCS(document);

                var operations = builder.BuildFromLcs(lcs, document);

                Fragment3D assembly = builder.AssemblyFragment;
                Assert.Contains(assembly, operations);
                Assert.Same(lcs, assembly.TargetLCS);
                Assert.Equal(2400, assembly.GetVariableValue("LazyString230", false).RealValue.Value);
                Assert.Equal(450, assembly.GetVariableValue("LazyString233", false).RealValue.Value);
                checkAssembly(assembly);
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }
    }
}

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
        public void BuildFromLcs_FixesTheAssemblyAtTheLcs_AndWritesItsSizes()
        {
            StraightStairsBuildTests.WriteEmptyStairCatalogue();
            string file = Path.GetFullPath(SpiralStairsKeys.SpindleKeyPrimary);
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                source.CreateRealVariable("LazyString230", 0);
                source.CreateRealVariable("LazyString233", 0);
                Document document = Application.NewDocument();
                var builder = started.Container.Resolve<AssemblyModelBuilder>();
                builder.Settings.Length = new Parameter(2400);
                builder.Settings.Depth = new Parameter(900);
                var lcs = new PointsLCS(document);

                var operations = builder.BuildFromLcs(lcs, document);

                Fragment3D assembly = builder.AssemblyFragment;
                Assert.Contains(assembly, operations);
                Assert.Same(lcs, assembly.TargetLCS);
                Assert.Equal(2400, assembly.GetVariableValue("LazyString230", false).RealValue.Value);
                Assert.Equal(450, assembly.GetVariableValue("LazyString233", false).RealValue.Value);
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }
    }
}

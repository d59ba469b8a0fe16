using System.IO;
using System.Linq;
using App.Parameters;
using Bootstrap;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.Services
{
    /// <summary>
    /// A fragment placed through the plug-in container's IParameterFactory on a stand-in document. The
    /// fragment's file is a stand-in document holding the variables the fragment writes; its path and
    /// the variable names are the part's hidden names (each accessor's own name).
    /// </summary>
    [Collection(nameof(HostCollection))]
    public class FragmentHandleTests
    {
        [Fact]
        public void Create_PlacesTheFragmentAtTheLcsAndWritesItsVariables()
        {
            string file = Path.GetFullPath("BlBw");
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                source.CreateRealVariable("d", 0);
                source.CreateRealVariable("e", 0);
                source.CreateTextVariable("D", string.Empty);
                var document = Application.NewDocument();
                var lcs = new PointsLCS(document) { PointToOrigin = new TFlex.Model.Model3D.Geometry.BasePoint3D(1, 2, 3) };
                var settings = new ParameterSet { Width = new Parameter(40), Height = new Parameter(900), Tag = "T1" };
                var factory = FavoritesTests.Resolver.Resolve<IParameterFactory>();

                FragmentHandle handle = factory.Create(document, settings, lcs);

                Fragment3D fragment = handle.Fragment;
                Assert.Same(document, fragment.Document);
                Assert.Equal(3, ((PointsLCS)fragment.TargetLCS).PointToOrigin.Z);
                Assert.Equal(40, fragment.GetVariableValue("d", false).RealValue.Value);
                // Standard profile: a height equal to MaxLength (900) is written one less.
                Assert.Equal(899, fragment.GetVariableValue("e", false).RealValue.Value);
                FragmentHandle read = FragmentHandle.FromFragment(document, fragment);
                Assert.True(read == handle);
                Assert.Equal("T1", read.Settings.Tag.ToString());
                Assert.Equal(40, read.Settings.Width.Value);
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }
    }
}

using System.IO;
using App.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.App056
{
    // The connector a part is fixed by: the first of its named coordinate systems the part has, else the default name.
    // The names are hidden strings; here their accessors give their own names.
    public class ConnectorNameTests
    {
        [Fact]
        public void ConnectorNameIsTheFirstNamedLcsThePartHas()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".grb");
            File.WriteAllBytes(path, new byte[0]);
            Document source = Application.OpenDocument(path, new OpenDocumentOptions());
            try
            {
                var fragment = new Fragment3D(path, Application.NewDocument());

                Assert.Equal("CachedText004", FragmentBuilder.ResolveConnectorName(fragment));
                new PointsLCS(source) { Name = "afK" };
                Assert.Equal("afK", FragmentBuilder.ResolveConnectorName(fragment));
                new PointsLCS(source) { Name = "afj" };
                Assert.Equal("afj", FragmentBuilder.ResolveConnectorName(fragment));
                Assert.Equal("afK", FragmentBuilder.ResolveAltConnectorName(fragment));
            }
            finally
            {
                source.Close();
                File.Delete(path);
            }
        }
    }
}

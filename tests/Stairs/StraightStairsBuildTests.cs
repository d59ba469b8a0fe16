using System;
using System.IO;
using System.Linq;
using A;
using App.Utilities;
using D;
using Stairs.Favorites;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.Stairs
{
    /// <summary>
    /// 057's straight-staircase builder as the started plug-in's container gives it (IFeatureBuilder, bound by 057's
    /// App.Core.BindingModule): from two picked nodes and a StraightStairs model it places the flight's fragment at the
    /// coordinate system it builds and writes the flight's values into the fragment's variables. The flight's fragment
    /// file is a stand-in document with those variables (the part's hidden names); the stair catalogue is an empty file.
    /// </summary>
    [Collection("AppPaths")]
    public class StraightStairsBuildTests
    {
        private readonly StartedPlugin started;

        public StraightStairsBuildTests(StartedPlugin started) => this.started = started;

        /// <summary>
        /// The stair catalogue (011's BSON file) with one step element: its default name, its size and the catalogue
        /// profile it is made of. The started plug-in's container reads it once, so every stairs test writes the same.
        /// </summary>
        internal static void WriteStairCatalogue()
        {
            var elements = new object[]
            {
                new
                {
                    Id = Guid.NewGuid(), Designation = "DefaultMaterialName", Height = 40.0, Width = 300.0,
                    Profile = new
                    {
                        Id = 1, Guid = Guid.NewGuid(), FilePath = "step.grb",
                        Description = new { Abbreviation = "G", Name = "G 30", Standard = "S", Type = 13 },
                        Dimensions = new { Height = 30.0, Width = 300.0, BarWidth = 3.0, FlangeThickness = 0.0, FlangeTransitionRadius = 0.0, FlangeRadius = 0.0, FlangeGradient = 0.0, Radius = 0.0, Diameter = 0.0 },
                    },
                },
            };
            Directory.CreateDirectory(Path.GetDirectoryName(AppPaths.e));
            using (var stream = File.Create(AppPaths.e))
            using (var writer = new Newtonsoft.Json.Bson.BsonDataWriter(stream))
                new global::Storage.StoreJsonSerializer().Serialize(writer, elements);
        }

        private static void WithFlightSource(Action<Document> test)
        {
            WriteStairCatalogue();
            string file = Path.GetFullPath(ResourceKeys.TertiaryTitleSuffix);
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                source.CreateRealVariable("LazyString88", 0);
                source.CreateRealVariable("LazyString94", 0);
                test(Application.NewDocument());
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }

        private (IFeatureBuilder, StraightStairs) Resolve()
        {
            var stairs = new StraightStairs(started.Container.Resolve<ModelContext>(), new ChangeNotifier());
            stairs.StairCases.First().SetStairsHeightAndSteps(3000, 17);
            return (started.Container.Resolve<IFeatureBuilder>(), stairs);
        }

        private static ObjectId Node(Document document, double x)
        {
            var node = new CoordinateNode3D(document) { X = x };
            node.Regenerate(false);
            return node.ObjectId;
        }

        [Fact]
        public void CreateFeature_PlacesTheFlightAtItsLcs_AndWritesItsHeightAndSteps() => WithFlightSource(document =>
        {
            var (builder, stairs) = Resolve();
            document.BeginChanges("stairs");

            LcsPointsSource result = builder.CreateFeature(document, Node(document, 0), Node(document, 3), null, 0, false, stairs);
            builder.Dispose();

            Fragment3D flight = document.GetObjects().OfType<Fragment3D>().Single(f => f.FilePath == ResourceKeys.TertiaryTitleSuffix);
            Assert.Same(result.GetPointsLcs(), flight.TargetLCS);
            Assert.Contains(flight, result.GetModelObjects());
            Assert.Equal(3000, flight.GetVariableValue("LazyString88", false).RealValue.Value);
            Assert.Equal(17, flight.GetVariableValue("LazyString94", false).RealValue.Value);
        });

        [Fact]
        public void CreateFeature_OutsideAChangeBlock_IsRefused() => WithFlightSource(document =>
        {
            var (builder, stairs) = Resolve();

            Assert.Throws<InvalidOperationException>(() => builder.CreateFeature(document, Node(document, 0), Node(document, 3), null, 0, false, stairs));
            Assert.Empty(document.GetObjects().OfType<Fragment3D>());
        });
    }
}

using System;
using App.Fragments.Bolted;
using Sessions;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Fragments
{
    /// <summary>
    /// 018's mating-part builder (IModelBuilder, taken from the started plug-in's container): a part's LCS, an axis LCS
    /// and two faces of a plate build the bolted connection's model, whose rebuild yields the plate as a mating part.
    /// </summary>
    [Collection("AppPaths")]
    public class MatingPartBuilderTests
    {
        private readonly StartedPlugin started;

        public MatingPartBuilderTests(StartedPlugin started) => this.started = started;

        /// <summary>
        /// Each face is a plane at height z with normal +Z, owned by the plate, so both faces lead
        /// back to the one operation.
        /// </summary>
        private static ModelFace Face(Operation plate, double z)
        {
            return new ModelFace { Owner = plate, Surface = new PlaneSurface(new Plane(new Point3D(0, 0, z), new Direction(0, 0, 1), new Direction(1, 0, 0))) };
        }

        [Fact]
        public void Create_FromPartAxisAndTwoFaces_BuildsThePlateAsAMatingPartOfTheSecondSection()
        {
            Document document = Application.NewDocument();
            var plate = new Operation(document);
            // The top and bottom faces are parallel and 10 apart.
            ModelFace top = Face(plate, 10), bottom = Face(plate, 0);
            var body = new ModelBody();
            body.Faces.Add(top);
            body.Faces.Add(bottom);
            new ModelBodies(body);

            // The two new LCSs are the part's and the axis's; the faces go in as references made
            // in the same document.
            BuildResult result = started.Container.Resolve<IModelBuilder>().Create(document, new BuildSpec(),
                new LCS(document), new LCS(document), top.CreateReference(document), bottom.CreateReference(document));

            // Exactly one record must come out; its A() must be the plate's ObjectId as a ulong.
            FragmentRecord record = Assert.Single(result.d());
            Assert.Equal((ulong)plate.ObjectId, record.A());
            Assert.Equal(1, record.b());
            Assert.Equal(result.c().a(), record.B());
            Assert.Equal((ulong)plate.ObjectId, result.D().b());
        }

        [Fact]
        public void Create_WithAWholeFragmentAsThePart_IsRefused()
        {
            Document document = Application.NewDocument();

            // A whole Fragment3D as the part must make Create throw ArgumentException.
            Assert.Throws<ArgumentException>(() => started.Container.Resolve<IModelBuilder>().Create(document, new BuildSpec(),
                new Fragment3D("f.grb", document), new LCS(document), new LCS(document), new LCS(document)));
        }
    }
}

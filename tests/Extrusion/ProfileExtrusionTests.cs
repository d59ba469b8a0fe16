using System;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Extrusion
{
    /// <summary>
    /// The rules of 049's profile extrusion (type 1001) in a stand-in document: made by its provider (registered when the
    /// plug-in starts) and built by the host's regeneration.
    /// </summary>
    [Collection("AppPaths")]
    public class ProfileExtrusionTests
    {
        private readonly Start.StartedPlugin started;

        public ProfileExtrusionTests(Start.StartedPlugin started) => this.started = started;

        /// <summary>A 100 x 50 rectangle sketched on the XY plane, as a profile.</summary>
        internal static Profile Rectangle(Document document)
        {
            var page = new Page(document);
            var workplane = new Workplane(document) { Page = page };
            workplane.Geometry.Plane = new ModelPlane(new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0));
            var outline = new PolylineOutline(document, new PolylineGeometry(new[]
            {
                new TFlex.Drawing.Point(0, 0), new TFlex.Drawing.Point(100, 0), new TFlex.Drawing.Point(100, 50),
                new TFlex.Drawing.Point(0, 50), new TFlex.Drawing.Point(0, 0)
            })) { Page = page };
            var profile = new SketchProfile(document) { WorkSurface = workplane, Name = "plate" };
            profile.Regenerate(true);
            return profile;
        }

        private static ExternalOperation Extrusion(Document document, D.ConstraintSource source)
        {
            var provider = (D.IOperationProvider2<H.IParameterized>)G.FragmentHelper.OperationProvider;
            return ((ProxyOperation)provider.CreateOperation(source, document)).Operation;
        }

        /// <summary>How far the body reaches along the direction: between its extreme points that way and the other.</summary>
        internal static double Extent(BaseBody body, Direction along)
        {
            Point3D top = body.FindExtreme(along, new Direction(1, 0, 0), new Direction(0, 1, 0));
            Point3D bottom = body.FindExtreme(-along, new Direction(1, 0, 0), new Direction(0, 1, 0));
            return (top - bottom).DotProduct(along);
        }

        [Fact]
        public void ExtrusionBuildsTheProfilePrismOfItsThicknessAndOffsets()
        {
            var document = new Document();
            ExternalOperation operation = Extrusion(document, G.FragmentHelper.CreateProfileSource(Rectangle(document)));
            var slots = (H.IReferenceSlot<G.ReferenceKind>)operation.ConstObject;
            slots.SetParameterValue(G.ReferenceKind.Thickness, 10);
            slots.SetParameterValue(G.ReferenceKind.UpperOffset, 2);
            slots.SetParameterValue(G.ReferenceKind.LowerOffset, 3);

            operation.Regenerate(true);

            var proxy = (ProxyOperation)operation.ConstObject;
            ProxyOperation.TexturedBody solid = Assert.Single(proxy.Solids);
            // thickness and both offsets along the normal (Z), in the geometry's units (metres); the profile's width across
            Assert.Equal(0.015, Extent(solid, new Direction(0, 0, 1)), 9);
            Assert.Equal(0.1, Extent(solid, new Direction(1, 0, 0)), 9);
            // named after its profile and its whole length
            Assert.StartsWith("plate", proxy.HostTypeName);
            Assert.Contains("15", proxy.HostTypeName);
            Assert.Empty(document.Diagnostics);
        }

        [Fact]
        public void ThicknessFollowsAReferencedVariableAndACoordinateSystemsParameter()
        {
            var document = new Document();
            ExternalOperation operation = Extrusion(document, G.FragmentHelper.CreateProfileSource(Rectangle(document)));
            var slots = (H.IReferenceSlot<G.ReferenceKind>)operation.ConstObject;
            var proxy = (ProxyOperation)operation.ConstObject;

            // a coordinate system whose connector parameters give the thickness (their names are hidden: each its own);
            // its X axis is the extrusion's direction
            var lcs = new LCS(document);
            lcs.ChangeConnectorParameters().SetRealValue(e.AttributeCodes.sG, new Parameter(40));
            ((H.IParameterized)proxy).SetSecondaryLcs(lcs);
            operation.Regenerate(true);
            Assert.Equal(0.040, Extent(proxy.Solids.Single(), new Direction(1, 0, 0)), 9);

            // a referenced variable wins over the coordinate system
            var variable = new Variable(document, "t", 25.0);
            slots.SetObjectReference(variable, G.ReferenceKind.Thickness);
            operation.Regenerate(true);
            Assert.Equal(0.025, Extent(proxy.Solids.Single(), new Direction(1, 0, 0)), 9);
        }

        [Fact]
        public void ATiltedUpperEndCutsThePrismByItsTiltedPlane()
        {
            var document = new Document();
            ExternalOperation operation = Extrusion(document, G.FragmentHelper.CreateProfileSource(Rectangle(document)));
            var slots = (H.IReferenceSlot<G.ReferenceKind>)operation.ConstObject;
            slots.SetParameterValue(G.ReferenceKind.Thickness, 10);
            slots.SetParameterValue(G.ReferenceKind.UpperTilt, 45);

            operation.Regenerate(true);

            // the upper plane (0.010 above the lower one) turns by 45 degrees about the X axis: over the profile's 0.050
            // along Y it falls by 0.050, from 0.010 to -0.040, so the solid reaches from there up to 0.010
            BaseBody solid = ((ProxyOperation)operation.ConstObject).Solids.Single();
            Assert.Equal(0.050, Extent(solid, new Direction(0, 0, 1)), 9);
        }

        [Fact]
        public void AValueOfAnotherTypeThanANumberIsIgnoredAndAnExtrusionWithoutProfileIsRefused()
        {
            var document = new Document();
            ExternalOperation operation = Extrusion(document, G.FragmentHelper.CreateProfileSource(Rectangle(document)));
            var slots = (H.IReferenceSlot<G.ReferenceKind>)operation.ConstObject;
            slots.SetReferenceValue(G.ReferenceKind.Thickness, 10.0);
            slots.SetReferenceValue(G.ReferenceKind.Thickness, 5);
            operation.Regenerate(true);
            Assert.Equal(0.010, Extent(((ProxyOperation)operation.ConstObject).Solids.Single(), new Direction(0, 0, 1)), 9);

            // without a profile (as the host makes it for a document it opens, before anything is set or referenced) it
            // builds nothing and says the profile is missing
            var empty = new ExternalOperation(started.Plugin.CreateProxy(document, IntPtr.Zero, 1001), document, null);
            empty.Regenerate(true);
            Assert.Empty(((ProxyOperation)empty.ConstObject).Solids);
            Assert.Equal(E.FailureMessages.ah(), Assert.Single(document.Diagnostics).Text);
        }
    }
}

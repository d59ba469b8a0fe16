using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using App.Config;
using App.Placement;
using Fragments;
using Geometry;
using Xunit;

namespace SteelPlugin.Tests.Fragments
{
    /// <summary>
    /// The cutting contour the projection export writes for a part's outline: one entry a corner point, with the signed
    /// radius of the arc that leaves it.
    /// </summary>
    public class ProjectionBuilderTests
    {
        private static IList<ProfileSpec> Contour(params b.ProfileSegment[] segments)
        {
            var builder = FormatterServices.GetUninitializedObject(typeof(ProjectionBuilder));
            MethodInfo build = typeof(ProjectionBuilder).GetMethod("BuildSegmentDimensions", BindingFlags.Instance | BindingFlags.NonPublic);
            return (IList<ProfileSpec>)build.Invoke(builder, new object[] { segments.ToList(), DimensionContext.Back, null, "", true });
        }

        [Fact]
        public void LoneQuarterArc_RunsFromItsStartWithItsRadiusToItsEndAndBackToTheStart()
        {
            // Radius 10 about (-10, 0) from angle 0 to π/2: (0, 0) to (-10, 10), counter-clockwise, so +10 at the
            // start; the chord back to (0, 0) closes the contour.
            var arc = new c.ArcSegment(new c.Arc(10, new Point2D(-10, 0)), new AngleRange(0, Math.PI / 2));
            IList<ProfileSpec> contour = Contour(arc);
            Assert.Equal(new[] { 0.0, 0.0, 10.0, -10.0, 10.0, 0.0, 0.0, 0.0, 0.0 },
                contour.SelectMany(e => new[] { e.Position.X, e.Position.Y, e.Offset }).Select(v => Math.Round(v, 9)));
        }
    }
}

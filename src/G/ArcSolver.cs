using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace G
{
    /// <summary>
    /// The geometry the bends solve at their joints and ends (049's bend meets
    /// two neighbouring segments, the arc bend places its profile at an end plane and picks the arc to a set of planes).
    /// </summary>
    public static class ArcSolver
    {
        /// <summary>How two neighbouring segments of a bend meet: the planes their joint is cut by.</summary>
        public static App.Extrusion.SegmentIntersection Intersect(App.Extrusion.EdgeSegment current, App.Extrusion.EdgeSegment previous)
        {
            return new App.Extrusion.SegmentIntersection(current, previous);
        }

        /// <summary>The section at the context's point (its coordinate system's X axis as the run, Z as up) against the plane.</summary>
        public static ArcSolution SolveAgainstPlane(J.PlacementContext context, BasePlane plane, BasePlane other, double offset, double otherOffset)
        {
            if (context == null || plane == null)
                return null;
            return SolveAgainstPlane(context.GetPoint(), context.GetRun(), context.GetUp(), plane, context.GetSource(), offset, true);
        }

        /// <summary>
        /// The end plane seen from the section at the point running along the first direction with the second as up:
        /// the plane's point (moved the offset along its normal) in the up and side directions, less the source's anchor
        /// when asked, and the plane's normal there.
        /// </summary>
        public static ArcSolution SolveAgainstPlane(BasePoint3D point, Direction run, Direction up, BasePlane plane, J.FragmentSource source, double offset, bool withAnchor)
        {
            if (point == null || run == null || up == null || plane == null)
                return null;
            Direction unitUp = up.NormalizedVector();
            Direction side = run.NormalizedVector().CrossProduct(unitUp).NormalizedVector();
            Direction normal = plane.Normal.NormalizedVector();
            Direction toPlane = (plane.Origin + normal * offset) - point;
            B.PlanarOffset anchor = withAnchor && source != null ? source.GetAnchor() : new B.PlanarOffset(0, 0);
            return new ArcSolution(toPlane.DotProduct(unitUp) - anchor.GetX(), toPlane.DotProduct(side) - anchor.GetY(), new SolutionAxis(normal.DotProduct(unitUp), normal.DotProduct(side)));
        }

        /// <summary>Of the arcs the provider finds to each plane, the one with the shortest sweep; null when it finds none.</summary>
        public static f.ArcCurve FindShortestArc(f.IBendProvider provider, IReadOnlyCollection<BasePlane> planes, double offset, ArcKind kind)
        {
            f.ArcCurve best = null;
            foreach (BasePlane plane in planes)
            {
                f.ArcCurve arc = provider.CreateArcFromPlane(plane, kind, offset);
                if (arc != null && (best == null || arc.GetSweep() < best.GetSweep()))
                    best = arc;
            }
            return best;
        }
    }
}

using System;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// Solves a straight span between two crossings of edges in a plane (the bend builder's part between two edge
    /// crossings): how much each end must be lengthened so the whole width of the profile reaches the edge it meets at a
    /// slant (half the profile's width times the cotangent of the angle between the span and the edge's tangent: 0 where
    /// they meet square, none where they run parallel), and, strict, the planes that cut each end along its edge (through
    /// the crossing, holding the edge's tangent and the plane's normal); not strict the ends stay square (no cuts).
    /// </summary>
    public class SpanSolver
    {
        public class Result
        {
            public Result(double startExtension, double endExtension, Plane startCut, Plane endCut)
            {
                StartExtension = startExtension;
                EndExtension = endExtension;
                StartCut = startCut;
                EndCut = endCut;
            }

            public double StartExtension { get; }

            public double EndExtension { get; }

            public Plane StartCut { get; }

            public Plane EndCut { get; }

            public double GetStartExtension() => StartExtension;

            public double GetEndExtension() => EndExtension;

            public Plane GetStartCut() => StartCut;

            public Plane GetEndCut() => EndCut;
        }

        private readonly CurveHit start;
        private readonly CurveHit end;
        private readonly PlaneConstraint constraint;
        private bool strict;
        private J.ParameterValue parameters;

        public SpanSolver(CurveHit start, CurveHit end, PlaneConstraint constraint)
        {
            this.start = start;
            this.end = end;
            this.constraint = constraint;
        }

        public void SetStrict(bool value) => strict = value;

        public void SetParameters(J.ParameterValue value) => parameters = value;

        public Result GetResult()
        {
            Direction line = end.GetPoint() - start.GetPoint();
            if (line.Length < 1E-12)
                return new Result(0.0, 0.0, null, null);
            line = line.NormalizedVector();
            Direction normal = constraint.GetNormal().NormalizedVector();
            double halfWidth = Gui.AngleHelper.Resolve(parameters, 0.0) / 2.0;
            return new Result(Extension(start, line, normal, halfWidth), Extension(end, line, normal, halfWidth),
                strict ? Cut(start, line, normal) : null, strict ? Cut(end, line, normal) : null);
        }

        private static double Extension(CurveHit hit, Direction line, Direction normal, double halfWidth)
        {
            Direction tangent = hit.GetTangent(line, normal);
            double sin = tangent.CrossProduct(line).Length;
            if (sin < 1E-09)
                return 0.0;
            return halfWidth * Math.Abs(tangent * line) / sin;
        }

        private static Plane Cut(CurveHit hit, Direction line, Direction normal)
        {
            hit.ComputeFrame(line, normal);
            return new Plane(hit.GetPoint(), hit.GetFirstDirection(), hit.GetSecondDirection());
        }
    }
}

/*
 * Answers three questions about ellipses: whether a point lies on one, which point of an ellipse
 * is nearest to a given point, and where two ellipses cross. An ellipse is handled through its
 * Center, its MajorAxis vector and its Ratio. The minor axis is rebuilt as the perpendicular of
 * MajorAxis scaled by Ratio, and the foci lie along MajorAxis. Contains tests a point by the sum
 * of its distances to the foci. NearestPoint and Intersect both reduce their problem to real roots
 * in the cosine of an ellipse angle, found through the shared polynomial helpers over
 * RootFinder.FindRoots. Each root is turned back into points by trying both signs of the sine.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using GeometryTools;
using Geometry;

namespace Core
{
    internal static class ConicSolver
    {
        /// <summary>
        /// Radius along the major axis, taken as the length of the MajorAxis vector. Points are
        /// built as center plus MajorAxis times a cosine, so this vector reaches from the center to
        /// the curve.
        /// </summary>
        private static double MajorRadius(EllipseCurve2 ellipse)
        {
            return ellipse.MajorAxis.Length;
        }
        private static double MinorRadius(EllipseCurve2 ellipse)
        {
            return ellipse.MinorRadius;
        }
        private static double Sqrt(double value)
        {
            return Math.Sqrt(value);
        }
        private static double Length(Vector2D vector)
        {
            return Sqrt(LengthSquared(vector));
        }
        private static double Abs(double value)
        {
            return Math.Abs(value);
        }
        private static double LengthSquared(Vector2D vector)
        {
            return Dot(vector, vector);
        }
        private static double Dot(Vector2D first, Vector2D second)
        {
            return first.X * second.X + first.Y * second.Y;
        }
        /// <summary>
        /// True when the two vectors make an angle whose absolute cosine is at least the given
        /// value, in either direction. Comparing |a·b| with cosine·|a|·|b| avoids dividing by the
        /// lengths. With cosine 0.9999, vectors up to about 0.81 degrees apart, or that far from
        /// opposite, count as parallel. A zero vector counts as parallel to anything, since both
        /// sides are then zero.
        /// </summary>
        private static bool AreParallel(Vector2D first, Vector2D second, double cosine)
        {
            double norm = Sqrt(LengthSquared(first) * LengthSquared(second));
            return Abs(Dot(first, second)) >= cosine * norm;
        }
        /// <summary>
        /// Vector from the center to one focus along MajorAxis; its negative reaches the other
        /// focus.
        /// </summary>
        private static Vector2D FocalVector(EllipseCurve2 ellipse)
        {
            return WithLength(ellipse.MajorAxis, ConicSolver.FocalDistance(ellipse));
        }
        /// <summary>
        /// Center-to-focus distance |MajorAxis|·sqrt(1 − Ratio²). For a major radius of 5 and Ratio
        /// 0.6 this is 5·0.8 = 4. A Ratio above 1 in magnitude makes the root argument negative and
        /// the result NaN.
        /// </summary>
        private static double FocalDistance(EllipseCurve2 ellipse)
        {
            return Sqrt(LengthSquared(ellipse.MajorAxis) * (1d - Square(ellipse.Ratio)));
        }
        private static double Square(double value)
        {
            return Math.Pow(value, 2d);
        }
        /// <summary>
        /// Rescales the vector to the given length by multiplying with length/|vector|; a zero
        /// vector yields non-finite components.
        /// </summary>
        private static Vector2D WithLength(Vector2D vector, double length)
        {
            return vector * (length / Length(vector));
        }
        /// <summary>
        /// Minor-axis vector: MajorAxis turned by Perpendicular and scaled by Ratio. Every
        /// point-building step below pairs it with MajorAxis.
        /// </summary>
        private static Vector2D MinorAxis(EllipseCurve2 ellipse)
        {
            return Perpendicular(ellipse.MajorAxis) * ellipse.Ratio;
        }
        private static Vector2D Perpendicular(Vector2D vector)
        {
            return vector.Perpendicular();
        }
        private static void AddClamped(double value, List<double> values, double tolerance)
        {
            // Values whose magnitude is within 1 + tolerance are pulled into [−1, 1] and kept as
            // cosines; anything further out is dropped. With tolerance 0.0001, 1.00005 is stored
            // as 1, while 1.001 is skipped. A NaN passes this test, because every comparison with
            // NaN is false, and it is added unchanged.
            if (!(Abs(value) > 1d + tolerance))
            {
                double clamped = value;

                if (value > 1d)
                {
                    clamped = 1d;
                }
                if (value < -1d)
                {
                    clamped = -1d;
                }
                values.Add(clamped);
            }
        }
        private static bool HasSmallerX(Vector2D first, Vector2D second)
        {
            return first.X < second.X;
        }
        /// <summary>
        /// Relative band around reference: for 2 with tolerance 0.1 it is [1.8, 2.2]. For −2 the
        /// factors swap so that the lower bound stays below the upper, giving [−2.2, −1.8]. A
        /// reference of 0 gives the band [0, 0], so only an exact 0 matches.
        /// </summary>
        private static bool NearlyEqual(double value, double reference, double tolerance)
        {
            double lower = reference > 0 ? (1d - tolerance) * reference : (1d + tolerance) * reference;
            double upper = reference > 0 ? (1d + tolerance) * reference : (1d - tolerance) * reference;

            return InRange(lower, value, upper);
        }
        private static bool InRange(double lower, double value, double upper)
        {
            return lower <= value && upper >= value;
        }
        private static bool IsEmpty<T>(T[] items)
        {
            return items.Length == 0;
        }
        /// <summary>
        /// Linear scan that reports whether any stored point lies within tolerance of the new one.
        /// Squared lengths are compared so that no square root is taken.
        /// </summary>
        private static bool ContainsNear(Point2D point, List<Point2D> points, double tolerance)
        {
            foreach (Point2D existing in points)
            {
                if (LengthSquared(existing - point) <= Square(tolerance))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A point is on the ellipse when its distances to the two foci sum to the major diameter.
        /// The accepted band is relative and shrinks as Ratio nears 1. For Ratio 1 it collapses to
        /// exact equality.
        /// </summary>
        public static bool Contains(Point2D point, EllipseCurve2 ellipse, double tolerance)
        {
            double relative = (1d - ellipse.Ratio) * tolerance;
            Vector2D focal = FocalVector(ellipse);
            Vector2D offset = point - ellipse.Center;
            // Worked case: major radius 5, Ratio 0.6, foci at ±4 along the axis. The vertex at
            // offset 5 has focal distances 1 and 9, summing to 10. With tolerance 0.01 the
            // relative slack is 0.004, so sums from 9.96 to 10.04 pass.
            double distanceSum = Length(offset - focal) + Length(offset + focal);
            double diameter = 2d * MajorRadius(ellipse);
            double lower = (1d - relative) * diameter;
            double upper = (1d + relative) * diameter;

            return InRange(lower, distanceSum, upper);
        }
        private static double Clamp(double lower, double value, double upper)
        {
            return Math.Max(Math.Min(upper, value), lower);
        }
        private static double DistanceSquared(Vector2D first, Vector2D second)
        {
            return LengthSquared(second - first);
        }
        /// <summary>
        /// Returns the ellipse point closest to the given point. Candidates come from the real
        /// roots of a monic quartic in the cosine of the ellipse angle, whose coefficients combine
        /// the point's projections onto both axes with the difference of the squared axis lengths.
        /// </summary>
        public static Point2D NearestPoint(Point2D point, EllipseCurve2 ellipse)
        {
            // Stays NaN, and comes back NaN after the center is added, when no root yields a
            // candidate.
            Point2D nearest = new Point2D(double.NaN, double.NaN);
            // All distance work is done relative to the center; the center is added back only at
            // the end.
            Vector2D offset = point - ellipse.Center;
            Vector2D minorAxis = ConicSolver.MinorAxis(ellipse);
            double axisDifference = ConicSolver.LengthSquared(ellipse.MajorAxis) - ConicSolver.LengthSquared(minorAxis);
            double majorProjection = 0d - ConicSolver.Dot(offset, ellipse.MajorAxis);
            double minorProjection = 0d - ConicSolver.Dot(offset, minorAxis);
            double[] roots = ConicSolver.SolveQuartic((majorProjection + majorProjection) / axisDifference, (ConicSolver.Square(minorProjection) + ConicSolver.Square(majorProjection) - ConicSolver.Square(axisDifference)) / ConicSolver.Square(axisDifference), (majorProjection + majorProjection) / (0d - axisDifference), (0d - ConicSolver.Square(majorProjection)) / ConicSolver.Square(axisDifference));

            double bestDistance = double.PositiveInfinity;
            
            foreach (double root in roots)
            {
                // Roots slightly outside [−1, 1] from round-off are clamped so that the sine below
                // stays real.
                double cosine = Clamp(-1d, root, 1d);
                // The root fixes only the cosine, so the non-negative sine and its negative give
                // two candidate points; the one at the smaller squared distance wins.
                double sine = Sqrt(1d - Square(cosine));
                Vector2D upper = ellipse.MajorAxis * cosine + minorAxis * sine;
                Vector2D lower = ellipse.MajorAxis * cosine - minorAxis * sine;
                double upperDistance = DistanceSquared(upper, offset);
                double lowerDistance = DistanceSquared(lower, offset);

                if (upperDistance < bestDistance)
                {
                    nearest = new Point2D(upper.X, upper.Y);
                    bestDistance = upperDistance;
                }
                if (lowerDistance < bestDistance)
                {
                    nearest = new Point2D(lower.X, lower.Y);
                    bestDistance = lowerDistance;
                }
            }
            // Converts the winning candidate from center-relative back to absolute coordinates.
            return nearest + new Vector2D(ellipse.Center.X, ellipse.Center.Y);
        }
        /// <summary>
        /// Builds a five-entry coefficient array with a leading 1 and a trailing 0 around the three
        /// given values and keeps the real roots that RootFinder.FindRoots returns.
        /// </summary>
        private static double[] SolveCubic(double first, double second, double third)
        {
            List<Complex> roots = RootFinder.FindRoots(new Complex[5]
            {
                1,
                first,
                second,
                third,
                0
            });
            List<double> realRoots = new List<double>(); 

            // A null result from the root finder leaves the list empty, so the caller receives an
            // empty array.
            if (roots != null)
            {
                foreach (Complex root in roots)
                {
                    // A root counts as real when its imaginary part rounds to zero at five
                    // decimals, roughly when it is below 0.000005 in magnitude.
                    if (Math.Round(root.Imaginary, 5) == 0)
                    {
                        realRoots.Add(root.Real);
                    }
                }
            }
            return realRoots.ToArray();
        }
        /// <summary>
        /// Same real-root filter as SolveCubic, applied to the monic quartic x⁴ + first·x³ +
        /// second·x² + third·x + fourth.
        /// </summary>
        private static double[] SolveQuartic(double first, double second, double third, double fourth)
        {
            List<Complex> roots = RootFinder.FindRoots(new Complex[]
            {
                1,
                first,
                second,
                third,
                fourth
            });
            List<double> realRoots = new List<double>();

            if (roots != null)
            {
                foreach (Complex root in roots)
                {
                    if (Math.Round(root.Imaginary, 5) == 0)
                    {
                        realRoots.Add(root.Real);
                    }
                }
            }
            return realRoots.ToArray();
        }
        /// <summary>
        /// Returns the crossing points of two ellipses. Points on the flatter one are written as
        /// Center + MajorAxis·cos θ + minorAxis·sin θ. The rounder one's focal-distance condition
        /// becomes a polynomial in x = cos θ. Each root gives up to two points, which are kept only
        /// if they pass Contains on the rounder ellipse. The result is ordered by how closely each
        /// point meets that test.
        /// </summary>
        public static Point2D[] Intersect(EllipseCurve2 first, EllipseCurve2 second)
        {
            // Serves both as an absolute distance and as the source of the 1e-8 threshold below
            // which polynomial coefficients count as zero.
            double tolerance = 0.0001;
            // The ellipse with the smaller Ratio is parametrised; on a tie, first is parametrised
            // and second plays the rounder role.
            EllipseCurve2 flatter = first.Ratio > second.Ratio ? second : first;
            EllipseCurve2 rounder = first.Ratio > second.Ratio ? first : second;
            List<Point2D> result = new List<Point2D>();
            double rounderMajor = ConicSolver.MajorRadius(rounder);
            double rounderMinor = ConicSolver.MinorRadius(rounder);
            double flatterMajor = ConicSolver.MajorRadius(flatter);
            double flatterMinor = ConicSolver.MinorRadius(flatter);
            double centerDistance = ConicSolver.Length(flatter.Center - rounder.Center);

            // Centers farther apart than the two major radii plus tolerance cannot share a point.
            if (centerDistance > flatterMajor + rounderMajor + tolerance)
            {
                return result.ToArray();
            }
            // Coincident ellipses (same center, parallel axes, equal radii within tolerance) share
            // every point, and the method returns none rather than a continuum.
            if (centerDistance <= tolerance && ConicSolver.AreParallel(flatter.MajorAxis, rounder.MajorAxis, 1d - tolerance) && ConicSolver.Abs(flatterMajor - rounderMajor) <= tolerance && ConicSolver.Abs(flatterMinor - rounderMinor) <= tolerance)
            {
                return result.ToArray();
            }

            // focus1 and focus2 sit at center ∓ focal on the rounder ellipse; they are reused at
            // the end to score each point.
            Vector2D focal = ConicSolver.FocalVector(rounder);
            Point2D focus1 = rounder.Center + (-1d * focal);
            Point2D focus2 = rounder.Center + focal;
            Vector2D focalSpan = focal + focal;
            Vector2D toFocus1 = flatter.Center - focus1;
            Vector2D toFocus2 = flatter.Center - focus2;
            double distance1Squared = ConicSolver.LengthSquared(toFocus1);
            double distance2Squared = ConicSolver.LengthSquared(toFocus2);
            Vector2D majorAxis = flatter.MajorAxis;
            Vector2D minorAxis = ConicSolver.MinorAxis(flatter);
            double majorSquared = ConicSolver.Square(flatterMajor);
            double minorSquared = ConicSolver.Square(flatterMinor);
            double eccentricitySquared = 1d - ConicSolver.Square(flatter.Ratio);
            double coefficientA = 2d * ConicSolver.Dot(majorAxis, toFocus2) / majorSquared;
            double coefficientB = (minorSquared + distance2Squared) / majorSquared;
            double coefficientC = 2d * ConicSolver.Dot(minorAxis, toFocus2) / majorSquared;
            double inverseFlatter = 1d / flatterMajor;
            double inverseRounder = 1d / rounderMajor;
            // p, q and r are the rounder's focal span projected onto the flatter's axes, plus the
            // squared-distance difference term, each scaled by both major radii. They join
            // coefficientA to coefficientC in the k terms below.
            double p = ConicSolver.Dot(majorAxis, focalSpan) * (0.5 * inverseRounder / flatterMajor);
            double q = ConicSolver.Dot(minorAxis, focalSpan) * (0.5 * inverseRounder * inverseFlatter);
            double r = 0.25 * (distance1Squared - distance2Squared) * inverseFlatter * inverseRounder - rounderMajor * inverseFlatter;
            double pSquared = ConicSolver.Square(p);
            double qSquared = ConicSolver.Square(q);
            double rSquared = ConicSolver.Square(r);
            double k2 = pSquared - qSquared - eccentricitySquared;
            double k1 = 2d * p * r - coefficientA;
            double k0 = qSquared + rSquared - coefficientB;
            double mixed = coefficientC - 2d * q * r;
            // The quartic in x is the expansion of (k2·x² + k1·x + k0)² − (mixed − 2·p·q·x)²·(1 −
            // x²), which removes the sine by squaring. Squaring also admits roots that belong to
            // the other sign of the sine, which is why both signs are tried and every point is
            // checked against the rounder.
            double c4 = k2 * k2 + 4d * pSquared * qSquared;
            double c3 = 2d * k2 * k1 - 4d * mixed * p * q;
            double c2 = k1 * k1 + 2d * k2 * k0 + mixed * mixed - 4d * pSquared * qSquared;
            double c1 = 2d * k1 * k0 + 4d * p * q * mixed;
            double c0 = k0 * k0 - mixed * mixed;
            List<double> cosines = new List<double>(); 

            // Leading coefficients at or below 1e-8 count as zero, so the degree drops step by
            // step to cubic, quadratic or linear. If all of c4 to c1 vanish, no points are
            // returned.
            if (ConicSolver.Abs(c4) <= tolerance * tolerance)
            {
                if (ConicSolver.Abs(c3) <= tolerance * tolerance)
                {
                    if (ConicSolver.Abs(c2) <= tolerance * tolerance)
                    {
                        if (ConicSolver.Abs(c1) <= tolerance * tolerance)
                        {
                            return result.ToArray();
                        }
                        // Linear case: the single root −c0/c1.
                        ConicSolver.AddClamped((0d - c0) / c1, cosines, tolerance);
                    }
                    else
                    {
                        c1 /= c2;
                        c0 /= c2;
                        // Quadratic case after dividing through by c2. For c1 = −1 and c0 = 0.21
                        // the discriminant is 0.16, its root 0.4, and the roots are 0.7 and 0.3.
                        double discriminant = c1 * c1 - 4d * c0;

                        // A discriminant only slightly negative, down to −tolerance, is treated as
                        // zero-ish by taking its absolute value, so a near-tangent contact still
                        // yields a root.
                        if (discriminant < 0d - tolerance)
                        {
                            return result.ToArray();
                        }
                        discriminant = ConicSolver.Sqrt(ConicSolver.Abs(discriminant));

                        double[] roots = new double[]
                        {
                            (discriminant - c1) * 0.5,
                            -0.5 * (c1 + discriminant)
                        };
                        ConicSolver.AddClamped(roots[0], cosines, tolerance);

                        // A second root within a relative 1e-4 of the first is treated as a double
                        // root and added once.
                        if (!ConicSolver.NearlyEqual(roots[0], roots[1], tolerance))
                        {
                            ConicSolver.AddClamped(roots[1], cosines, tolerance);
                        }
                    }
                }
                else
                {
                    // Cubic case, normalised by c3 before solving.
                    c2 /= c3;
                    c1 /= c3;
                    c0 /= c3;

                    double[] roots = ConicSolver.SolveCubic(c2, c1, c0);
                    int rootCount = roots.Length;

                    for (int index = 0; index < rootCount; index++)
                    {
                        ConicSolver.AddClamped(roots[index], cosines, tolerance);
                    }
                }
            }
            else
            {
                // Quartic case, normalised by c4 so that the solver receives a monic polynomial.
                c3 /= c4;
                c2 /= c4;
                c1 /= c4;
                c0 /= c4;

                double[] roots = ConicSolver.SolveQuartic(c3, c2, c1, c0);
                int rootCount = roots.Length;

                if (rootCount == 0)
                {
                    return result.ToArray();
                }
                for (ushort index = 0; index < rootCount; index = (ushort)(index + 1))
                {
                    ConicSolver.AddClamped(roots[index], cosines, tolerance);
                }
            }
            if (ConicSolver.IsEmpty(cosines.ToArray()))
            {
                return result.ToArray();
            }

            List<Point2D> points = new List<Point2D>();

            foreach (double cosine in cosines)
            {
                // The absolute value keeps the square root real when round-off pushes 1 − x² just
                // below zero.
                double sine = ConicSolver.Sqrt(ConicSolver.Abs(1d - ConicSolver.Square(cosine)));

                double[] sines = new double[]
                {
                    sine,
                    0d - sine
                };

                foreach (double value in sines)
                {
                    // At x = ±1 both sines are 0, so the second point is the same as the first and
                    // is removed by the duplicate check below.
                    Point2D point = flatter.Center + flatter.MajorAxis * cosine + minorAxis * value;

                    // Contains receives tolerance², and its band is further scaled by (1 − rounder
                    // Ratio), so a candidate must meet the rounder's focal sum very tightly.
                    if (ConicSolver.ContainsNear(point, points, tolerance) || !ConicSolver.Contains(point, rounder, tolerance * tolerance))
                    {
                        continue;
                    }
                    points.Add(point);
                }
            }

            if (ConicSolver.IsEmpty(points.ToArray()) == true)
            {
                return result.ToArray();
            }
            if (points.Count > 1)
            {
                points.Sort((left, right) => left.X.CompareTo((right.X)));
            }

            List<IntersectionPoint> ordered = new List<IntersectionPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                IntersectionPoint item;

                item.Point = points[i];
                // Residual of the focal-sum test: |(d1 + d2)/(2·rounder major radius) − 1|. For a
                // radius of 5 and distances 4 and 6.0004 it is 0.00004.
                item.Parameter = ConicSolver.Abs(0.5 * (ConicSolver.Length(item.Point - focus1) + ConicSolver.Length(item.Point - focus2)) / rounderMajor - 1d);
                ordered.Add(item);
            }
            if (ordered.Count > 1)
            {
                // Points are returned with the smallest residual first.
                ordered.Sort((left, right) => left.Parameter.CompareTo((right.Parameter)));
            }

            for (int i = 0; i < ordered.Count; i++)
            {
                result.Add(ordered[i].Point);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Pairs a crossing point with its focal-sum residual so that the points can be ranked by
        /// Parameter.
        /// </summary>
        private struct IntersectionPoint
        {
            public double Parameter;

            public Point2D Point;

            public static bool operator <(IntersectionPoint first, IntersectionPoint second)
            {
                return first.Parameter < second.Parameter;
            }
            public static bool operator >(IntersectionPoint first, IntersectionPoint second)
            {
                return first.Parameter > second.Parameter;
            }
        }
    }
}

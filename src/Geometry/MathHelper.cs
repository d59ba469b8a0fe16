/*
 * Provides arc bounds, ellipse angle conversion, clamping and property-name lookup in the same
 * form as BoundsCalculator, plus route-chain checks. ComputeBounds here converts angles through
 * AngleExtensions and uses the Core Circle and Ellipse aliases. HitsBoundary, ReachesLimit and
 * IsClosed compare segment end points, mostly against the head of a LinkChain, using
 * RouteTolerance.Tolerance as the shared distance threshold.
 */
using Core;
using Geometry2;
using Resources;
using System;
using System.Linq;
using System.Reflection;
using Circle = Core.Circle;
using Ellipse = Core.Ellipse;

namespace Geometry
{
    internal static class MathHelper
    {
        /// <summary>
        /// Follows the same steps as BoundsCalculator.ComputeBounds: it starts from the two
        /// end-point offsets, then pushes each side out to the radius when the span crosses that
        /// side's axis. A curve that is neither a circle nor an ellipse throws
        /// NotSupportedException.
        /// </summary>
        public static BoundingBox ComputeBounds(Curve2 curve, AngleRange range)
        {
            Vector center = null;
            double radiusX = double.NaN;
            double radiusY = double.NaN;

            Circle circle = curve as Circle;
            if (circle != null)
            {
                center = circle.Center;
                radiusX = radiusY = circle.Radius;
            }
            else
            {
                Ellipse ellipse = curve as Ellipse;
                if (ellipse == null)
                {
                    throw new NotSupportedException(Formatter.Text3());
                }

                center = ellipse.Center;
                radiusX = ellipse.FirstRadius;
                radiusY = ellipse.SecondRadius;
            }

            Vector startPoint = curve.PointOf(range.Start);
            Vector endPoint = curve.PointOf(range.End);
            Vector startDir = startPoint - center;
            Vector endDir = endPoint - center;

            double startDeg = AngleExtensions.ToDegrees(range.Start);
            double endDeg = AngleExtensions.ToDegrees(range.End);

            // Negative angles are raised by full turns. The start is brought below 360 and the end is
            // placed at most one full turn after it.
            while (startDeg < 0)
            {
                startDeg += 360;
            }

            while (endDeg < 0)
            {
                endDeg += 360;
            }

            while (startDeg >= 360)
            {
                startDeg -= 360;
            }

            while (endDeg < startDeg)
            {
                endDeg += 360;
            }

            while (endDeg - startDeg > 360)
            {
                endDeg -= 360;
            }

            // Example: a circle of radius 2 from 200 to 340 degrees crosses only 270, so the
            // bottom drops to -2 while the other sides come from the end points.
            double maxY = startDir.Y > endDir.Y ? startDir.Y : endDir.Y;
            double maxX = startDir.X > endDir.X ? startDir.X : endDir.X;
            double minX = startDir.X < endDir.X ? startDir.X : endDir.X;
            double minY = startDir.Y < endDir.Y ? startDir.Y : endDir.Y;

            if (Passes(startDeg, endDeg, 90))
            {
                maxY = radiusY;
            }
            if (Passes(startDeg, endDeg, 180))
            {
                minX = 0 - radiusX;
            }
            if (Passes(startDeg, endDeg, 270))
            {
                minY = 0 - radiusY;
            }
            if (Passes(startDeg, endDeg, 0))
            {
                maxX = radiusX;
            }

            return new BoundingBox(center.X + minX, center.Y + maxY, center.X + maxX, center.Y + minY);
        }

        /// <summary>
        /// An axis counts if it lies in the span directly or one full turn later.
        /// </summary>
        private static bool Passes(double startDeg, double endDeg, double axisDeg)
        {
            return (startDeg <= axisDeg && endDeg >= axisDeg)
                || (startDeg <= axisDeg + 360 && endDeg >= axisDeg + 360);
        }

        internal static double ToEllipseAngle(double angle, double a, double b)
        {
            double result = Math.Atan(a / b * Math.Tan(angle));
            if (angle > Math.PI)
            {
                result += Math.PI;
            }
            return result;
        }

        /// <summary>
        /// Gives the same result as BoundsCalculator.FromEllipseAngle, written as two exclusive
        /// branches: π is added in (π/2, 3π/2] and 2π above 3π/2.
        /// </summary>
        internal static double FromEllipseAngle(double angle, double a, double b)
        {
            double result = Math.Atan(b / a * Math.Tan(angle));
            if (angle > Math.PI / 2 && angle <= 3 * Math.PI / 2)
            {
                result += Math.PI;
            }
            else if (angle > 3 * Math.PI / 2)
            {
                result += 2 * Math.PI;
            }
            return result;
        }

        /// <summary>
        /// The default range is -1 to 1, and the lower bound is checked last.
        /// </summary>
        internal static double Clamp(double val, double leftBoarder = -1, double rightBoarder = 1)
        {
            if (val > rightBoarder)
            {
                val = rightBoarder;
            }
            if (val < leftBoarder)
            {
                val = leftBoarder;
            }

            return val;
        }

        /// <summary>
        /// Returns the first non-blank SchemeTextRawRu value, otherwise SchemeTextInvRu, otherwise
        /// "0"; the loop stops once a raw value has been found.
        /// </summary>
        internal static string ReadDisplayName(object instance)
        {
            string positiveResult = null;
            string invertedResult = "0";

            foreach (PropertyInfo prop in instance.GetType().GetProperties())
            {
                if (string.Compare(prop.Name, "SchemeTextRawRu", true) == 0)
                {
                    positiveResult = prop.GetValue(instance) as string;
                }
                if (string.Compare(prop.Name, "SchemeTextInvRu", true) == 0)
                {
                    invertedResult = prop.GetValue(instance) as string;
                }
                if (!string.IsNullOrWhiteSpace(positiveResult))
                {
                    break;
                }
            }

            if (!string.IsNullOrWhiteSpace(positiveResult))
            {
                return positiveResult;
            }

            return invertedResult;
        }

        /// <summary>
        /// Returns true when the intersection's segment is not the chain's head and its chosen end
        /// lies within tolerance of either end of the head element. An empty chain gives false.
        /// </summary>
        internal static bool HitsBoundary(Intersection3 intersection, LinkChain chain)
        {
            bool result = false;

            if (chain.GetHead() != null && intersection.Segment().Identifier != chain.GetHead().Identifier)
            {
                Vector point = intersection.Segment().Origin();
                // A Side() equal to BindOptions.End selects the segment's Anchor instead of its
                // Origin.
                if (intersection.Side() == BindOptions.End)
                {
                    point = intersection.Segment().Anchor();
                }

                double startDist = chain.GetHead().Element().Origin().DistanceTo(point);
                double endDist = chain.GetHead().Element().Anchor().DistanceTo(point);

                result = Math.Abs(startDist) <= RouteTolerance.Tolerance || Math.Abs(endDist) <= RouteTolerance.Tolerance;
            }

            return result;
        }

        /// <summary>
        /// Returns true for an Arc or EllipseArc item whose Origin and Anchor lie within tolerance
        /// of each other.
        /// </summary>
        internal static bool ReachesLimit(this IModelItem item)
        {
            return (item.Settings().Kind() == ShapeKind.Arc || item.Settings().Kind() == ShapeKind.EllipseArc) &&
                item.Origin().DistanceTo(item.Anchor()) <= RouteTolerance.Tolerance;
        }

        /// <summary>
        /// A single node closes the chain when its element satisfies ReachesLimit. A longer chain
        /// also needs a last node with a different element, linked to the head in both directions
        /// by Identifier, and the head's free end must lie within tolerance of the last node's free
        /// end.
        /// </summary>
        public static bool IsClosed(this LinkChain chain)
        {
            bool closed = false;

            if (chain.GetHead() != null)
            {
                closed = chain.Count() == 1 && ReachesLimit(chain.GetHead().Element());

                if (!closed && chain.Count() > 1)
                {
                    SegmentNode last = chain.Last();

                    if (last != null &&
                        last.Element().Identifier != chain.GetHead().Element().Identifier &&
                        last.Next() != null &&
                        chain.GetHead().Previous() != null &&
                        last.Next().Identifier == chain.GetHead().Identifier &&
                        chain.GetHead().Previous().Identifier == last.Identifier)
                    {
                        // Enabled() decides which end is free: Origin for an enabled head and
                        // Anchor otherwise, and the reverse for the last node.
                        Vector headPoint = chain.GetHead().Enabled() ? chain.GetHead().Element().Origin() : chain.GetHead().Element().Anchor();
                        Vector lastPoint = last.Enabled() ? last.Element().Anchor() : last.Element().Origin();

                        closed = headPoint.DistanceTo(lastPoint) <= RouteTolerance.Tolerance;
                    }
                }
            }

            return closed;
        }
    }
}

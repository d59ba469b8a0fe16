/*
 * Computes the axis-aligned box of a circular or elliptical arc, and also provides ellipse-angle
 * conversions, clamping and a reflection-based name lookup. ComputeBounds starts from the box of
 * the arc's two end points, then extends a side to the full radius for each of the 0, 90, 180 and
 * 270 degree axes that the normalized span crosses.
 */
using Core;
using Resources;
using System;
using System.Reflection;

namespace Geometry
{
    public static class BoundsCalculator
    {
        /// <summary>
        /// Circles use one radius for both axes, and ellipses use FirstRadius for X and
        /// SecondRadius for Y; any other curve throws NotSupportedException. Example: a unit circle
        /// at the origin from 45 to 135 degrees crosses 90, so X runs from about -0.71 to 0.71 and
        /// Y from 0.71 to 1.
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

            double startDeg = range.Start.ToDegrees();
            double endDeg = range.End.ToDegrees();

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

            // The arguments are minimum X, maximum Y, maximum X and minimum Y.
            return new BoundingBox(center.X + minX, center.Y + maxY, center.X + maxX, center.Y + minY);
        }

        /// <summary>
        /// The second test catches an axis that is reached after passing 360, since the end may lie
        /// up to a full turn past the start.
        /// </summary>
        private static bool Passes(double startDeg, double endDeg, double axisDeg)
        {
            return (startDeg <= axisDeg && endDeg >= axisDeg)
                || (startDeg <= axisDeg + 360 && endDeg >= axisDeg + 360);
        }

        /// <summary>
        /// Adds π for angles above π because Math.Atan returns only values between -π/2 and π/2.
        /// </summary>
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
        /// Adds π above π/2, or 2π above 3π/2. Example: with a equal to b, 3π/4 gives atan(-1) =
        /// -π/4, plus π, which is 3π/4.
        /// </summary>
        internal static double FromEllipseAngle(double angle, double a, double b)
        {
            double result = Math.Atan(b / a * Math.Tan(angle));
            if (angle > Math.PI / 2)
            {
                result += angle > 3 * Math.PI / 2 ? 2 * Math.PI : Math.PI;
            }
            return result;
        }

        /// <summary>
        /// If leftBoarder exceeds rightBoarder the result is leftBoarder, because that test runs
        /// last.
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
        /// Matches public property names without regard to case: a non-blank SchemeTextRawRu value
        /// wins, otherwise the SchemeTextInvRu value is used, which is null when it is not a
        /// string, otherwise "0".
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
                if (string.Compare(prop.Name, "SchemeTextRawRu", true) == 0 && !string.IsNullOrWhiteSpace(positiveResult))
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
    }
}

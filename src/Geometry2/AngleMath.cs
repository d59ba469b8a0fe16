/*
 * Normalizes and compares segment angles held in SweepSettings, and prepares segments for routing.
 * RoutePlanner.PlanRoute validates its arguments and uses the private RefineSegments to copy each
 * usable segment. Each copy has its four angles put into signed form by
 * AngleMath.NormalizeEndpointAngles, two of them snapped when the profile kind is
 * ItemState.Inactive, and its scale and offset rounded to hundredths. The refined list then goes
 * to the RouteEngine. GeometryHelpers holds a separate alignment test on the same settings and a
 * width clamp.
 */
using ac;
using System;
using System.Collections.Generic;
using System.Linq;

using Geometry;
using Shapes;
using Core;


namespace Geometry2
{

    public static class GeometryHelpers
    {
        /// <summary>
        /// Определет нормальность плоскости в заданном направлении
        /// </summary>
        public static bool AreAnglesAligned(SweepSettings m, SweepSettings n, double tolerance = 0.001)
        {
            // If either setting is missing, the pair is never reported as aligned.
            if (m == null || n == null) return false;

            bool result = false;

            // This local constant holds the degrees-per-radian factor, so d1 and d2 below are in
            // degrees.
            const double pi = 57.29577951308232;

            // The first setting's Span is compared with the second setting's Spacing, and both are
            // treated as radians.
            double ydir1 = m.Span;
            double xdir2 = n.Spacing;

            // если угол наклона точно равен (на точность tolerance)
            // (с подхватом погрешности на уровне десятотычных и стотысячных)
            if (Math.Abs(ydir1 + xdir2) <= tolerance)
            {
                // Values that cancel out, such as 0.3 and -0.3, count as aligned, and so do two
                // values that are both within tolerance of zero.
                result = true;
            }
            else if (Math.Abs(ydir1 - xdir2) <= tolerance && Math.Abs(ydir1) > tolerance)
            {
                // Equal values count only when they are nonzero, because near-zero pairs were
                // already caught by the first test.
                result = true;
            }
            else
            {
                var d1 = ydir1 * pi;
                var d2 = xdir2 * pi;

                // In the fallback, the magnitudes in degrees must sum to 90 within 0.05 degree.
                // For example, 0.5236 rad (30.0°) and 1.0472 rad (60.0°) sum to 90.0 and are
                // aligned.
                if (Math.Abs(Math.Abs(d1) + Math.Abs(d2) - 90) <= 0.05)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns Height floored at zero, so both a negative height and a null settings object
        /// yield 0.
        /// </summary>
        public static double ClampedWidth(ProfileSettings opt) { return opt != null ? Math.Max(0, opt.Height) : 0; }
    }

    public static class AngleMath
    {
        public const double DegreesPerRadian = 57.29577951308232;
        public const double RadiansPerDegree = 0.017453292519943295;
        public const double NearRightAngleMin = 89.999;
        public const double RightAngleDegrees = 90d;
        public const double NearRightAngleMax = 90.001;
        public const double HalfTurnDegrees = 180d;
        public const double FullTurnDegrees = 360d;
        public const double ApproximateHalfPi = 1.57;
        public const double HalfPi = 1.5707963267948966;
        public const double HundredthsFactor = 100d;

        /// <summary>
        /// Converts to degrees, takes 90 minus the angle rounded to hundredths, wraps it into [0,
        /// 360) and converts back to radians. Angles within 0.001 of 90, and angles at or below 0,
        /// map to 0. For example, 30° gives 60°, 120° gives -30° wrapped to 330°, and 200° gives
        /// -110° wrapped to 250°.
        /// </summary>
        public static double SnapToAxisRadians(double radians)
        {
            double angle = radians * 57.29577951308232;

            double ang;

            if (angle <= 90.001 ||
                angle >= 180)
            {
                if ((angle >= 89.999 && angle <= 90.001) || 
                    angle <= 0)
                {
                    ang = 0;
                }
                else
                {
                    ang = RoundToHundredths(90 - angle);
                }
            }
            else
            {
                ang = RoundToHundredths((angle - 90) * -1);
            }

            // возвращаем в радианах
            return WrapToFullTurn(ang) * 0.017453292519943295;
        }

        /// <summary>
        /// A single 2π subtraction maps angles in (π, 3π] into (-π, π], and smaller values pass
        /// unchanged. For example, 3π/2 becomes -π/2.
        /// </summary>
        private static double ToSignedAngle(double angle)
        {
            if (angle > Math.PI) angle = angle - 2 * Math.PI;

            return angle;
        }

        /// <summary>
        /// A primary angle at -π/2 flips the signs of both angles. A primary angle at π becomes 0
        /// and only the secondary flips. The tolerance is a strict bound, so a difference exactly
        /// equal to it does not match.
        /// </summary>
        private static void NormalizeEndpointPair(ref double primary, ref double secondary, double tolerance)
        {
            if (Math.Abs(primary - -1.5707963267948966) < tolerance)
            {
                primary = primary * -1;
                secondary = secondary * -1;
            }
            else if (Math.Abs(primary - Math.PI) < tolerance)
            {
                primary = 0;
                secondary = secondary * -1;
            }
        }

        /// <summary>
        /// All four angles are made signed before pairing, so an input of 3π/2 reaches the -π/2
        /// test. The third angle steers the first and the fourth steers the second.
        /// </summary>
        public static void NormalizeEndpointAngles(ref double first, ref double second, ref double third, ref double fourth, double tolerance = 0.001)
        {
            first = ToSignedAngle(first);
            second = ToSignedAngle(second);
            third = ToSignedAngle(third);
            fourth = ToSignedAngle(fourth);

            NormalizeEndpointPair(ref third, ref first, tolerance);
            NormalizeEndpointPair(ref fourth, ref second, tolerance);
        }

        /// <summary>
        /// Halves are rounded away from zero, so 0.125 becomes 0.13 and -0.125 becomes -0.13.
        /// </summary>
        public static double RoundToHundredths(double value)
        {
            return Math.Round(value * 100, MidpointRounding.AwayFromZero) / 100;
        }

        /// <summary>
        /// Whole turns are added or subtracted until the value lies in [0, 360), so -30 becomes 330
        /// and 720 becomes 0. The loops run once per turn, so far-out values take proportionally
        /// longer.
        /// </summary>
        public static double WrapToFullTurn(double degrees)
        {
            while (degrees < 0)
            {
                degrees += 360;
            }

            while (degrees >= 360)
            {
                degrees -= 360;
            }

            return degrees;
        }

        /// <summary>
        /// Uses exact equality, so even a tiny rounding residue in any argument makes the result
        /// false.
        /// </summary>
        public static bool AreAllZero(double x1, double x2, double y1, double y2)
        {
            return x1 == 0 && x2 == 0 && y1 == 0 && y2 == 0;
        }
    }


    public sealed class RoutePlanner
    {
        private readonly RouteEngine f_joinInputToOutput;

        /// <summary>
        /// Constructor by default.
        /// </summary>
        public RoutePlanner() : this(new RouteEngine())
        {
        }

        /// <summary>
        /// A null engine is rejected at construction, so PlanRoute can call the engine without a
        /// check.
        /// </summary>
        public RoutePlanner(RouteEngine engine)
        {
            f_joinInputToOutput = 
                engine ?? throw new ArgumentNullException(ac.Formatter.h());
        }

        /// <summary>
        /// Arguments are checked eagerly here because this method is not an iterator.
        /// RefineSegments is an iterator, so ToList forces it to run once before the count check
        /// and the engine see the result. An empty refined list returns an empty sequence without
        /// calling the engine.
        /// </summary>
        public IEnumerable<RouteResult> PlanRoute(IEnumerable<SweepSettings> segments, ProfileSettings options)
        {
            if(segments == null)
            {
                throw new ArgumentNullException(ac.Formatter.I());
            }

            if (options == null)
            {
                throw new ArgumentNullException(ac.Formatter.i());
            }

            var ser = RefineSegments(segments, options).ToList();

            if (ser.Count == 0)
            {
                return Enumerable.Empty<RouteResult>();
            }

            return f_joinInputToOutput.Calculate(ser, options);
        }

        /// <summary>
        /// Lazily yields a fresh copy of each non-null segment whose Index is positive. Other
        /// segments are dropped silently, and the input objects are not modified.
        /// </summary>
        private static IEnumerable<SweepSettings> RefineSegments(IEnumerable<SweepSettings> segments, ProfileSettings options)
        {
            foreach (var item in segments)
            {
                if (item != null && item.Index > 0)
                {
                    var new_item = new SweepSettings();

                    new_item.Count = item.Count;
                    new_item.Scale = item.Scale;

                    new_item.Offset = item.Offset;
                    new_item.Pitch = item.Pitch;

                    new_item.Angle = item.Angle;
                    new_item.Spacing = item.Spacing;

                    new_item.Span = item.Span;
                    new_item.Gap = item.Gap;

                    new_item.Index = item.Index;

                    // Spacing, Span, Pitch and Angle enter NormalizeEndpointAngles in that order.
                    // As a result, Pitch governs Spacing and Angle governs Span.
                    double angle = new_item.Spacing,

                        height = new_item.Span,

                        note = new_item.Pitch,
                        
                        length = new_item.Angle;

                    AngleMath.NormalizeEndpointAngles(ref angle, ref height, ref note, ref length);

                    // Only the inactive profile kind snaps Spacing and Span through
                    // SnapToAxisRadians. Pitch and Angle keep their normalized values.
                    if (options.Kind == ItemState.Inactive)
                    {
                        angle = AngleMath.SnapToAxisRadians(angle);
                        height = AngleMath.SnapToAxisRadians(height);
                    }

                    new_item.Spacing = angle;
                    new_item.Span = height;

                    new_item.Pitch = note; new_item.Angle = length;

                    // Scale is recomputed from the refined copy after the angles have been written
                    // back, then rounded to hundredths.
                    new_item.Scale = AngleMath.RoundToHundredths(SegmentMetrics.NormalizedScale(new_item));

                    // Zero and negative offsets are kept as they are, and only positive offsets
                    // are rounded.
                    if (new_item.Offset > 0)
                    {
                        new_item.Offset = AngleMath.RoundToHundredths(new_item.Offset);
                    }

                    yield return new_item;
                }
            }
        }
    }
}

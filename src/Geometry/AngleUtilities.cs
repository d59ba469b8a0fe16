/*
 * Extension helpers for inclusive range tests, radian-degree conversion and a pairing rule between
 * Edge values.
 */
namespace Geometry
{
    internal static class AngleUtilities
    {
        public static bool InRange(this double d, double a, double b)
        {
            return a <= d && d <= b;
        }

        /// <summary>
        /// Returns true only when arg0 is one of the four listed values and arg1 is not the value
        /// paired with it: Arg0Begin excludes Arg1Begin, Arg1Begin excludes Arg0End, Arg0End
        /// excludes Arg1End, and Arg1End excludes Arg0Begin. Any other arg0 gives false.
        /// </summary>
        public static bool IsAdjacentStep(this Edge arg0, Edge arg1)
        {
            bool res = false;

            if (arg0 == Edge.Arg0Begin
                && arg1 != Edge.Arg1Begin)
            {
                res = true;
            }
            else if (arg0 == Edge.Arg1Begin
                && arg1 != Edge.Arg0End)
            {
                res = true;
            }
            else if (arg0 == Edge.Arg0End
                && arg1 != Edge.Arg1End)
            {
                res = true;
            }
            else if (arg0 == Edge.Arg1End
                && arg1 != Edge.Arg0Begin)
            {
                res = true;
            }

            return res;
        }

        public static double ToRadians(this double val)
        {
            return (System.Math.PI / 180) * val;
        }

        public static double ToDegrees(this double val)
        {
            return val * (180.0 / System.Math.PI);
        }
    }
}

/*
 * Scalar helpers for comparison, clamping, squaring, angles in [0, 2π) and degree conversion, used
 * by the geometry types.
 */
using System;

namespace Geometry2
{
	public struct MathUtil
	{
		public const double Pi = 3.141592653589793;

		public const double Epsilon = 1e-08;

		public static double Min(double first, double second)
		{
			// A tie, or a NaN in either argument, returns second, so a NaN in the first argument
			// is dropped. Max below follows the same rule.
			if (!(first < second))
			{
				return second;
			}
			return first;
		}

		public static double Max(double first, double second)
		{
			if (!(first > second))
			{
				return second;
			}
			return first;
		}

		public static double Clamp(double low, double value, double high)
		{
			// A NaN value passes through Min and is then replaced by low in Max, so Clamp(-1, NaN,
			// 1) gives -1.
			return MathUtil.Max(MathUtil.Min(high, value), low);
		}

		public static bool IsFinite(double value)
		{
			if (double.IsNaN(value))
			{
				return false;
			}
			if (double.IsInfinity(value))
			{
				return false;
			}
			return true;
		}

		public static bool IsBetween(double low, double value, double high)
		{
			return low <= value && value <= high;
		}

		public static double Square(double value)
		{
			return value * value;
		}

		public static double Sqrt(double value)
		{
			return Math.Sqrt(value);
		}

		public static double Atan2(double x, double y)
		{
			return Math.Atan2(y, x);
		}

		public static double PolarAngle(double x, double y)
		{
			// Takes (x, y), the reverse of Math.Atan2's order. Negative angles get 2π added, so
			// (0, -1) gives 3π/2.
			double num = MathUtil.Atan2(x, y);
			if (num >= 0.0)
			{
				return num;
			}
			return num + 6.283185307179586;
		}

		public static double RadiansToDegrees(double value)
		{
			return value * 57.29577951308232;
		}

		public static double DegreesToRadians(double value)
		{
			return value * 0.017453292519943295;
		}
	}
}

/*
 * Ellipse held as a center, a major-axis vector and a minor-to-major ratio; the minor axis is the
 * major axis turned counterclockwise and scaled by the ratio. Points come from a parameter t as
 * center + axis·cos t + minor·sin t, and the local-coordinate helpers invert that map.
 * ClosestPoint solves a quartic for the nearest point, and DistanceToEllipse measures to it.
 */
using System;
using System.Runtime.CompilerServices;
using TFlex.Drawing;

namespace Geometry2
{
	public struct Ellipse
	{
		private Point center;

		private Vector2D axis;

		private double ratio;

		[SpecialName]
		public Point Center()
		{
			return center;
		}

		[SpecialName]
		public void Center(Point value)
		{
			center = value;
		}

		[SpecialName]
		public Vector2D Axis()
		{
			return axis;
		}

		[SpecialName]
		public void Axis(Vector2D value)
		{
			axis = value;
		}

		[SpecialName]
		public Vector2D ScaledPerpendicular()
		{
			// This is the minor semi-axis vector, and its length equals MinorRadius.
			return Vector2D.PerpendicularCcw(this.Axis()) * ratio;
		}

		[SpecialName]
		public Vector2D Perpendicular()
		{
			return Vector2D.Unit(Axis());
		}

		[SpecialName]
		public Vector2D NegatedPerpendicular()
		{
			return Vector2D.Unit(Vector2D.PerpendicularCcw(this.Axis()));
		}

		[SpecialName]
		public double Ratio()
		{
			return ratio;
		}

		[SpecialName]
		public void Ratio(double value)
		{
			ratio = value;
		}

		[SpecialName]
		public double MinorRadius()
		{
			return Vector2D.Magnitude(Axis()) * this.Ratio();
		}

		[SpecialName]
		public double MajorRadius()
		{
			return Vector2D.Magnitude(Axis());
		}

		[SpecialName]
		public double AxisAngle()
		{
			return MathUtil.PolarAngle(this.Axis().X, this.Axis().Y);
		}

		public Ellipse(Point O, Vector2D uX, double r)
		{
			center = O;
			axis = uX;
			ratio = r;
		}

		public Ellipse(Ellipse other)
		{
			center = other.Center();
			axis = other.Axis();
			ratio = other.Ratio();
		}

		public static Vector2D PointAt(double t, Ellipse ellipse)
		{
			return (Vector2D)(ellipse.Center() + ellipse.Axis() * Math.Cos(t) + ellipse.ScaledPerpendicular() * Math.Sin(t));
		}

		public Vector2D PointAt(double t)
		{
			return (Vector2D)(this.Center() + this.Axis() * Math.Cos(t) + this.ScaledPerpendicular() * Math.Sin(t));
		}

		private static Vector2D ToAxes(Vector2D vector, Ellipse ellipse)
		{
			Vector2D minor = ellipse.ScaledPerpendicular();
			// Each dot product is divided by that axis's squared length. As a result, PointAt(t)
			// minus the center maps to (cos t, sin t), and the whole ellipse maps to the unit
			// circle.
			return new Vector2D(Vector2D.Dot(vector, ellipse.Axis()) / Vector2D.SquaredLength(ellipse.Axis()), Vector2D.Dot(vector, minor) / Vector2D.SquaredLength(minor));
		}

		private static Vector2D ToLocal(Vector2D vector, Ellipse ellipse)
		{
			return ToAxes(vector - (Vector2D)ellipse.Center(), ellipse);
		}

		private Vector2D ToLocal(Vector2D vector)
		{
			return ToAxes(vector - (Vector2D)center, this);
		}

		public static double DistanceTo(Vector2D vector, Ellipse ellipse)
		{
			// Despite the name, this returns Vector2D.Angle of the local coordinates, not a
			// length.
			return Vector2D.Angle(ToLocal(vector, ellipse));
		}

		public double DistanceTo(Vector2D vector)
		{
			return Vector2D.Angle(ToLocal(vector, this));
		}

		public static double DistanceToEllipse(Vector2D vector, Ellipse ellipse)
		{
			Point closest = ClosestPoint((Point)vector, ellipse);
			// Only the X coordinate is checked; a non-finite X gives positive infinity instead of
			// a distance.
			if (MathUtil.IsFinite(closest.X))
			{
				return Vector2D.DistanceBetween((Point)vector, closest);
			}
			return double.PositiveInfinity;
		}

		public static Point ClosestPoint(Point point, Ellipse ellipse)
		{
			Vector2D offset = Vector2D.Subtract(point, ellipse.Center());
			Vector2D minor = ellipse.ScaledPerpendicular();
			// Difference of the squared semi-axis lengths; a circle gives zero and is handled
			// directly because the quartic coefficients divide by it.
			double num = Vector2D.SquaredLength(ellipse.Axis()) - Vector2D.SquaredLength(minor);
			if (num == 0.0)
			{
				// Every point of a circle lies at the axis length from the center. A query point
				// exactly at the center takes the axis end as its closest point.
				return ellipse.Center() + (Vector2D.SquaredLength(offset) > 0.0 ? Vector2D.Unit(offset) * Vector2D.Magnitude(ellipse.Axis()) : ellipse.Axis());
			}
			double num2 = -Vector2D.Dot(offset, ellipse.Axis());
			double num3 = -Vector2D.Dot(offset, minor);
			double[] array = new double[4];
			// This is a quartic in the cosine of the nearest point's parameter, with coefficients
			// divided by the squared-axis difference; its roots are written into array.
			RootSolver.SolveQuartic(array, (num2 + num2) / num, (MathUtil.Square(num3) + MathUtil.Square(num2) - MathUtil.Square(num)) / MathUtil.Square(num), (num2 + num2) / (-num), -MathUtil.Square(num2) / MathUtil.Square(num), MathUtil.Epsilon);
			Vector2D closest = default(Vector2D);
			double best = double.PositiveInfinity;
			foreach (double root in array)
			{
				// Each root is clamped into [-1, 1] and used as a cosine. Both signs of the sine
				// are tried, because the cosine alone does not fix which side of the axis the
				// point is on.
				double cos = MathUtil.Clamp(-1.0, root, 1.0);
				double sin = Math.Sqrt(1.0 - MathUtil.Square(cos));
				Vector2D first = ellipse.Axis() * cos + minor * sin;
				Vector2D second = ellipse.Axis() * cos - minor * sin;
				double firstDistance = Vector2D.SquaredLength(first - offset);
				double secondDistance = Vector2D.SquaredLength(second - offset);
				// Strict comparisons keep the first candidate found when two distances are equal.
				if (firstDistance < best)
				{
					closest = first;
					best = firstDistance;
				}
				if (secondDistance < best)
				{
					closest = second;
					best = secondDistance;
				}
			}
			return ellipse.Center() + closest;
		}
	}
}

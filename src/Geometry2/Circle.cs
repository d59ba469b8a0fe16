/*
 * Circle held as a center and a radius, with helpers for a point at an angle, distance from a
 * point, the closest point, and the circle through three points. Several helpers take the circle
 * as an argument and read nothing from the instance they are called on.
 */
using System;
using System.Runtime.CompilerServices;
using TFlex.Drawing;

namespace Geometry2
{
	public struct Circle
	{
		private Point center;

		private double radius;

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
		public double Radius()
		{
			return radius;
		}

		[SpecialName]
		public void Radius(double value)
		{
			radius = value;
		}

		public Circle(Point C, double R)
		{
			center = C;
			radius = R;
		}

		public Circle(Circle other)
		{
			center = other.Center();
			radius = other.Radius();
		}

		public Point PointAtAngle(double angle, Circle circle)
		{
			Point result = circle.Center();
			result.X += circle.Radius() * Math.Cos(angle);
			result.Y += circle.Radius() * Math.Sin(angle);
			return result;
		}

		public double Projection(Vector2D vector)
		{
			return Vector2D.Angle(vector);
		}

		private double DistanceTo(Point point, Circle circle)
		{
			return Math.Abs(this.SignedDistance(point, circle));
		}

		private double SignedDistance(Point point, Circle circle)
		{
			// The result is positive outside the circle, negative inside it and zero on it.
			return Vector2D.Distance(point, circle.Center()) - circle.Radius();
		}

		private bool IsNear(Point point, Circle circle, double tolerance)
		{
			return this.DistanceTo(point, circle) <= tolerance;
		}

		private Point ClosestPoint(Point point, Circle circle)
		{
			Vector2D offset = Vector2D.Subtract(point, circle.Center());
			// A point exactly at the center has no direction toward the circle, so the result is
			// NaN in both coordinates.
			if (!Vector2D.IsNonZero(offset))
			{
				return new Point(double.NaN, double.NaN);
			}
			return circle.Center() + Vector2D.ScaleToLength(offset, circle.Radius());
		}

		public static Circle FromThreePoints(Point P1, Point P2, Point P3)
		{
			Vector2D side12 = Vector2D.Subtract(P1, P2);
			Vector2D side13 = Vector2D.Subtract(P1, P3);
			Vector2D side21 = -side12;
			Vector2D side23 = Vector2D.Subtract(P2, P3);
			Vector2D side32 = -side23;
			// This is half the inverse of the squared cross product of two sides, written in
			// dot-product form. Collinear points drive the denominator toward zero, so the center
			// and radius lose meaning for them.
			double scale = 0.5 / (Vector2D.SquaredLength(side12) * Vector2D.SquaredLength(side32) - MathUtil.Square(Vector2D.Dot(side12, side32)));
			double weight1 = Vector2D.SquaredLength(side23) * Vector2D.Dot(side12, side13);
			double weight2 = Vector2D.SquaredLength(side13) * Vector2D.Dot(side21, side23);
			double weight3 = Vector2D.SquaredLength(side12) * Vector2D.Dot(side13, side23);
			Vector2D point1 = (Vector2D)P1;
			Vector2D point2 = (Vector2D)P2;
			Vector2D point3 = (Vector2D)P3;
			// The circumcenter is a weighted sum of the vertices. For (1,0), (0,1) and (-1,0),
			// scale is 0.125 and the weights are 4, 0 and 4, which gives center (0,0) and radius
			// 1.
			Vector2D centerVector = scale * (point1 * weight1 + point2 * weight2 + point3 * weight3);
			double circleRadius = Vector2D.Magnitude(centerVector - (Vector2D)P1);
			return new Circle((Point)centerVector, circleRadius);
		}
	}
}

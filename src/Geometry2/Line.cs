/*
 * Infinite line through an origin, with a direction that the constructor scales to unit length. It
 * supports projecting a point, a nearness test, and intersecting two lines, which yields a point,
 * an overlap or nothing.
 */
using System.Runtime.CompilerServices;
using TFlex.Drawing;

namespace Geometry2
{
	public struct Line
	{
		private Point origin;

		private Vector2D direction;

		private const double MachineEpsilon = 2.220446049250313E-16;

		[SpecialName]
		public Point Origin()
		{
			return origin;
		}

		[SpecialName]
		public Vector2D Direction()
		{
			return direction;
		}

		public Line(Point P0, Vector2D v)
		{
			origin = P0;
			direction = Vector2D.Unit(v);
		}

		public Line(Line other)
		{
			origin = other.Origin();
			direction = other.Direction();
		}

		public static Point ProjectPoint(Point point, Line line)
		{
			double num = Vector2D.Dot(line.Direction(), Vector2D.Subtract(point, line.Origin()) / Vector2D.SquaredLength(line.Direction()));
			return line.Origin() + num * line.Direction();
		}

		public static bool IsNear(Point point, Line line, double tolerance)
		{
			return Vector2D.SquaredDistance(point, ProjectPoint(point, line)) <= MathUtil.Square(tolerance);
		}

		public static Point Intersect(Line first, Line second)
		{
			IntersectionResult obj = Intersection(first, second);
			switch (obj.Kind())
			{
			case IntersectionResult.IntersectionKind.Point2:
				return obj.Punkt();
			case IntersectionResult.IntersectionKind.Overlap:
				return obj.Linie().Origin();
			default:
				// Parallel lines that do not coincide give a NaN point.
				return new Point(double.NaN, double.NaN);
			}
		}

		public static IntersectionResult Intersection(Line first, Line second)
		{
			IntersectionResult obj = new IntersectionResult();
			Vector2D x = first.Direction();
			Vector2D a = second.Direction();
			Vector2D offset = Vector2D.Subtract(second.Origin(), first.Origin());
			double num = Vector2D.Cross(x, a);
			// For unit directions the cross product is the sine of the angle between the lines.
			// Squaring it lets both signs pass the test.
			if (MathUtil.Square(num) > MathUtil.Square(MachineEpsilon))
			{
				// For origins (0,0) and (2,1) with directions (1,0) and (0,1), the cross product
				// is 1 and the parameter is 2, so the point is (2,0).
				double num2 = Vector2D.Cross(offset, a) / num;
				obj.Punkt(first.Origin() + x * num2);
			}
			else
			{
				// The lines are parallel here. If the offset does not run along the first
				// direction, they never meet and the result stays empty; otherwise they coincide
				// and the first line is the overlap.
				if (MathUtil.Square(Vector2D.Cross(offset, x)) > MathUtil.Square(MachineEpsilon) * Vector2D.SquaredLength(offset))
				{
					return obj;
				}
				obj.Linie(first);
			}
			return obj;
		}
	}
}

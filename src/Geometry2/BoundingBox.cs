/*
 * Axis-aligned box stored as two corner points. The static helpers return new boxes instead of
 * changing the one passed in: one grows a box to take in a point, one merges two boxes, and one
 * finds the middle.
 */
using System.Runtime.CompilerServices;
using TFlex.Drawing;

namespace Geometry2
{
	public struct BoundingBox
	{
		private Point min;

		private Point max;

		public static double MaxCoordinate = double.MaxValue;

		public static double Tolerance = 1e-08;

		[SpecialName]
		public Point Min()
		{
			return min;
		}

		[SpecialName]
		public void Min(Point value)
		{
			min = value;
		}

		[SpecialName]
		public Point Max()
		{
			return max;
		}

		[SpecialName]
		public void Max(Point value)
		{
			max = value;
		}

		public BoundingBox(Point P1, Point P2)
		{
			min = P1;
			max = P2;
		}

		public static BoundingBox ExpandToPoint(Point P1, BoundingBox box)
		{
			// Corners are combined with Vector2D.Min and Vector2D.Max. The box argument is a copy,
			// so the caller's box is left as it was.
			return new BoundingBox(Vector2D.Min(P1, box.Min()), Vector2D.Max(P1, box.Max()));
		}

		public static BoundingBox Union(BoundingBox first, BoundingBox second)
		{
			return new BoundingBox(Vector2D.Min(first.Min(), second.Min()), Vector2D.Max(first.Max(), second.Max()));
		}

		public static Point Center(BoundingBox box)
		{
			// The center is the midpoint of the corners, so min (0,0) and max (4,2) give (2,1).
			return new Point((box.Max().X + box.Min().X) * 0.5, (box.Max().Y + box.Min().Y) * 0.5);
		}
	}
}

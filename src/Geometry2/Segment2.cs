/*
 * Line segment stored by its two end points. The direction vector and its unit form are computed
 * as end minus start on every call, so they always follow the current end points.
 */
using System.Runtime.CompilerServices;
using TFlex.Drawing;

namespace Geometry2
{
	public struct Segment2
	{
		private Point start;

		private Point end;

		[SpecialName]
		public Point Start()
		{
			return start;
		}

		[SpecialName]
		public void Start(Point value)
		{
			start = value;
		}

		[SpecialName]
		public Point End()
		{
			return end;
		}

		[SpecialName]
		public void End(Point value)
		{
			end = value;
		}

		[SpecialName]
		public Vector2D Vector()
		{
			return Vector2D.Subtract(end, start);
		}

		[SpecialName]
		public Vector2D UnitDirection()
		{
			return Vector2D.Unit(Vector());
		}

		public Segment2(Point S, Point E)
		{
			start = S;
			end = E;
		}

		public Segment2(Segment2 other)
		{
			start = other.Start();
			end = other.End();
		}
	}
}

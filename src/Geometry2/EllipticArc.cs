/*
 * Elliptic arc held as an ellipse plus start and end vectors measured from its center. The
 * endpoints are computed on each call as center plus vector, and the axis queries pass straight
 * through to the ellipse.
 */
using System.Runtime.CompilerServices;
using TFlex.Drawing;

namespace Geometry2
{
	public class EllipticArc
	{
		private Ellipse ellipse;

		private Vector2D startVector;

		private Vector2D endVector;

		[SpecialName]
		public Point Center()
		{
			return ellipse.Center();
		}

		[SpecialName]
		public void Center(Point value)
		{
			// The ellipse is a struct field, so this changes it in place. The start and end
			// vectors are offsets, so they move with the new center.
			ellipse.Center(value);
		}

		[SpecialName]
		public Point StartPoint()
		{
			return ellipse.Center() + startVector;
		}

		[SpecialName]
		public void SetStartOffset(Point value)
		{
			// Takes an absolute point and stores its offset from the current center, so set the
			// center before the ends.
			startVector = Vector2D.Subtract(value, ellipse.Center());
		}

		[SpecialName]
		public Point EndPoint()
		{
			return ellipse.Center() + endVector;
		}

		[SpecialName]
		public void SetEndOffset(Point value)
		{
			endVector = Vector2D.Subtract(value, ellipse.Center());
		}

		[SpecialName]
		public Ellipse Ellipse()
		{
			// Returns a copy of the struct, so changes made to it do not reach the arc.
			return ellipse;
		}

		[SpecialName]
		public Vector2D StartVector()
		{
			return startVector;
		}

		[SpecialName]
		public Vector2D EndVector()
		{
			return endVector;
		}

		[SpecialName]
		public Vector2D MajorAxis()
		{
			return ellipse.Axis();
		}

		[SpecialName]
		public Vector2D MinorAxis()
		{
			return ellipse.ScaledPerpendicular();
		}

		[SpecialName]
		public Vector2D Perpendicular()
		{
			return ellipse.Perpendicular();
		}

		[SpecialName]
		public Vector2D NegatedPerpendicular()
		{
			return ellipse.NegatedPerpendicular();
		}

		[SpecialName]
		public double MajorRadius()
		{
			return ellipse.MajorRadius();
		}

		[SpecialName]
		public double MinorRadius()
		{
			return ellipse.MinorRadius();
		}

		public EllipticArc(Ellipse e, Vector2D start, Vector2D end)
		{
			ellipse = e;
			startVector = start;
			endVector = end;
		}

		public EllipticArc(Point O, Vector2D RI, double R, Point P1, Point P2)
		{
			ellipse = new Ellipse(O, RI, R);
			startVector = Vector2D.Subtract(P1, O);
			endVector = Vector2D.Subtract(P2, O);
		}
	}
}

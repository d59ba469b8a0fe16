/*
 * Models a circular arc as a CircleCurve2 (Owner) plus a parameter interval (Domain), and
 * evaluates the end points and the length once, when the arc is built. Three constructors take the
 * interval and read the ends off the circle; the fourth takes end points and derives the interval
 * from them. Drawing and outline requests go to Owner, sampling goes to a CurveSampler, and
 * ContainsAngle tests a parameter against Domain, allowing for an interval that wraps through 2π.
 */
using Geometry;
using GeometryTools;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;

namespace Core
{
	/// <summary>
	/// Circular arc given as a parameter interval over a CircleCurve2. Start, End and Length are
	/// computed at construction; a move takes Start and End again.
	/// </summary>
	internal class ArcCurve : Curve2D
	{
		public CurveGeometry Owner { get; private set; }

		public Point2D Start { get; private set; }

		public Point2D End { get; private set; }

		public double Length { get; private set; }

		public BaseInterval Domain { get; private set; }

		/// <summary>
		/// Recomputed on every read with a new sampler, so it follows the current Owner and Domain.
		/// </summary>
		public Rectangle Bounds => ComputeBounds();

		public ArcCurve(Point2D Center, double Radius, double Start, double End)
		{
			CircleCurve2 circle = new CircleCurve2(Center, Radius);
			Owner = circle;
			Domain = new ParameterRange(Start, End);
			this.Start = circle.PointAt(Domain.Start);
			this.End = circle.PointAt(Domain.End);
			Length = circle.ArcLength(Domain);
		}

		public ArcCurve(Point2D Center, double Radius, BaseInterval Angle_Interval)
		{
			CircleCurve2 circle = new CircleCurve2(Center, Radius);
			Owner = circle;
			Domain = new ParameterRange(Angle_Interval);
			Start = circle.PointAt(Domain.Start);
			End = circle.PointAt(Domain.End);
			Length = circle.ArcLength(Domain);
		}

		public ArcCurve(CircleCurve2 Circle, BaseInterval Angle_Interval)
		{
			Owner = Circle;
			Domain = new ParameterRange(Angle_Interval);
			Start = Circle.PointAt(Domain.Start);
			End = Circle.PointAt(Domain.End);
			Length = Circle.ArcLength(Domain);
		}

		public ArcCurve(Point2D Center, double Radius, Point2D Start, Point2D End)
		{
			CircleCurve2 circle = new CircleCurve2(Center, Radius);
			Owner = circle;
			// The Domain ends come from Owner.DistanceTo of the given points, while Start and End
			// keep the points exactly as they were passed.
			double num = Owner.DistanceTo(Start);
			double num2 = Owner.DistanceTo(End);
			Domain = new ParameterRange(num, num2);
			this.Start = Start;
			this.End = End;
			Length = Owner.Measure(Domain);
		}

		private ArcCurve()
		{
		}

		private Rectangle ComputeBounds()
		{
			CurveSampler sampler = CurveSampler.CreateDefault();
			sampler.SetCircleStepMode(SplineSettings.Fixed);
			// The bounds come from sampling at this fixed step, not from an exact formula.
			sampler.SetCircleStep(0.01);
			return sampler.GetBounds(this);
		}

		public Construction BuildConstruction(TFlex.Model.Document Document, Page Page = null)
		{
			return Owner.BuildConstruction(Document, Page);
		}

		public Outline BuildOutline(TFlex.Model.Document Document, Page Page = null)
		{
			// Only the outline is limited to Domain; BuildConstruction passes no interval to
			// Owner.
			return Owner.BuildOutline(Domain, Document, Page);
		}

		public Point2D[] Sample(CurveSampler RenderingDevice)
		{
			return RenderingDevice.SampleSketchCurve(this);
		}

		/// <summary>
		/// Moves Owner and takes Start and End again from it; Length and Domain keep their values.
		/// </summary>
		public void SetRange(double Value_Angle, double Value_Radius)
		{
			Owner.SetRange(Value_Angle, Value_Radius);
			Start = Owner.PointAt(Domain.Start);
			End = Owner.PointAt(Domain.End);
		}

		public Curve2D Clone()
		{
			ArcCurve copy = new ArcCurve();
			// Start, End and Length are carried over as stored and are not evaluated again on the
			// copied Owner.
			copy.Owner = Owner.Copy();
			copy.Start = Start;
			copy.End = End;
			copy.Length = Length;
			copy.Domain = new ParameterRange(Domain);
			return copy;
		}

		/// <summary>
		/// Angle is not reduced modulo 2π, and an interval with equal ends matches no angle.
		/// </summary>
		public bool ContainsAngle(double Angle)
		{
			if (Domain.Start < Domain.End)
			{
				if (Angle >= Domain.Start && Angle <= Domain.End)
				{
					return true;
				}
			}
			else if (Domain.Start > Domain.End)
			{
				// A start above the end means Domain wraps through 2π. For 5.5 to 0.5, angle 6.0
				// passes this test, 0.3 passes the next one, and 3.0 fails both.
				if (Angle >= Domain.Start && Angle <= 6.2831853071795862)
				{
					return true;
				}
				if (Angle >= 0.0 && Angle <= Domain.End)
				{
					return true;
				}
				return false;
			}
			return false;
		}
	}
}

/*
 * Models an elliptical arc as an EllipseCurve2 (Owner) plus a parameter interval (Domain), and
 * evaluates the end points, the length and a sampled bounding box when the arc is built. Drawing
 * and outline requests go to Owner and sampling goes to a CurveSampler; Clone copies every cached
 * value.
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
	/// Elliptical arc given as a parameter interval over an EllipseCurve2. Start, End and Length
	/// are computed at construction; a move takes Start, End and Bounds again.
	/// </summary>
	internal class BoundedCurve : Curve2D
	{
		public CurveGeometry Owner { get; private set; }

		public Point2D Start { get; private set; }

		public Point2D End { get; private set; }

		public double Length { get; private set; }

		public BaseInterval Domain { get; private set; }

		/// <summary>
		/// Stored rather than computed on each read, so it reflects the last constructor or
		/// SetRange call.
		/// </summary>
		public Rectangle Bounds { get; private set; }

		public BoundedCurve(Point2D Center, Vector2D Normal, double Radius, double Start, double End)
		{
			EllipseCurve2 ellipse = new EllipseCurve2(Center, Normal, Radius);
			Owner = ellipse;
			Domain = new ParameterRange(Start, End);
			this.Start = Owner.PointAt(Domain.Start);
			this.End = Owner.PointAt(Domain.End);
			Length = Owner.Measure(Domain);
			// ComputeBounds hands this curve to the sampler, so it runs after Owner and Domain are
			// set.
			Bounds = ComputeBounds();
		}

		public BoundedCurve(EllipseCurve2 Arc, BaseInterval Angle_Interval)
		{
			Owner = Arc;
			// The caller's interval object is stored itself, not wrapped in a new ParameterRange
			// as in the other constructor and in Clone.
			Domain = Angle_Interval;
			Start = Owner.PointAt(Domain.Start);
			End = Owner.PointAt(Domain.End);
			Length = Owner.Measure(Domain);
			Bounds = ComputeBounds();
		}

		private BoundedCurve()
		{
		}

		public Construction BuildConstruction(TFlex.Model.Document Document, Page Page = null)
		{
			return Owner.BuildConstruction(Document, Page);
		}

		public Outline BuildOutline(TFlex.Model.Document Document, Page Page = null)
		{
			return Owner.BuildOutline(Domain, Document, Page);
		}

		public Point2D[] Sample(CurveSampler RenderingDevice)
		{
			return RenderingDevice.SampleSketchCurve(this);
		}

		private Rectangle ComputeBounds()
		{
			CurveSampler sampler = CurveSampler.CreateDefault();
			sampler.SetEllipseStepMode(SplineSettings.Fixed);
			// The box comes from sampling at this fixed step, not from an exact formula.
			sampler.SetEllipseStep(0.01);
			return sampler.GetBounds(this);
		}

		public void SetRange(double Value_Angle, double Value_Radius)
		{
			// Moves Owner and takes Start, End and Bounds again from it; Length and Domain keep
			// their values.
			Owner.SetRange(Value_Angle, Value_Radius);
			Start = Owner.PointAt(Domain.Start);
			End = Owner.PointAt(Domain.End);
			Bounds = ComputeBounds();
		}

		public Curve2D Clone()
		{
			BoundedCurve copy = new BoundedCurve();
			copy.Owner = Owner.Copy();
			copy.Start = Start;
			copy.End = End;
			copy.Length = Length;
			copy.Domain = new ParameterRange(Domain);
			// The box is copied, not recomputed, matching the copied Start and End.
			copy.Bounds = Bounds;
			return copy;
		}
	}
}

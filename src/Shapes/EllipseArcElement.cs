/*
 * Wraps an EllipticArc as a drawing segment with derived state cached in fields. IsLinear, run by
 * every constructor, turns the arc's start and end into a parameter range with Start ≤ End and
 * samples it to fill the bounds. Draw, Build, Length and SampleAt work on that range; SampleAt and
 * SampleTangent also need a span set through Span(value). The CreateOutline overloads build an
 * EllipseArcOutline on four nodes, reusing the caller's start and axis nodes and creating the
 * rest.
 */
using System;
using T=TFlex.Model.Model3D.Geometry;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model2D;
using TFlex.Drawing;
using TFlex.Model.Model3D.Geometry;
using Geometry2;

namespace Shapes
{
	public class EllipseArcElement : Segment
	{
		
		#region Fields

		/// <summary>
		/// Set by the six-point constructor or the AnchorPoint setter; CreateOutline places a node
		/// here and measures orientation from it.
		/// </summary>
		private Point anchorPoint;

		private EllipticArc arc;

		/// <summary>
		/// Filled by IsLinear; afterwards Start is at most End unless either is NaN.
		/// </summary>
		private BaseInterval parameterRange;

		private EllipseCurve curve;

		/// <summary>
		/// Set only through Span(value); SampleAt divides by its width, so it must be set and
		/// non-empty before sampling.
		/// </summary>
		private BaseInterval span;
		
		private bool initialized;
		
		private bool visible;
		
		private Rectangle bounds;

		#endregion


		#region Variables

		public override Point Start() => arc.StartPoint();

		/// <summary>
		/// Moving an end does not refresh parameterRange or bounds; IsLinear must run again for
		/// that.
		/// </summary>
		public override void Start(Point value) => arc.SetStartOffset(value);

		public override Point End() => arc.EndPoint();

		public override void End(Point value) => arc.SetEndOffset(value);
		
		public Point AnchorPoint
		{
			get => anchorPoint;
			set => anchorPoint = value;
		}

		public Point CenterPoint
		{
			get => arc.Center();
			set => arc.Center(value);
		}
		
		public Vector2D Offset
		{
			get => arc.MajorAxis();
		}

		public double Radius
		{
			get => arc.Ellipse().Ratio();
		}

		public Point StartMinusOffset
		{
			get => (Point)((Vector2D)CenterPoint - Offset);
		}

		public Point PlusOffset
		{
			get => CenterPoint + Offset;
		}

		public override double Length()
		{
			// Full-ellipse approximation scaled by the share of a turn the range covers: radii 1
			// and 1 over a range of π give 2π·½ = π. A zero radius gives 0.
			if (MinorRadius != 0 && MajorRadius != 0)
			{
				double exp = ((MajorRadius - MinorRadius) / (MajorRadius + MinorRadius));
				return (MajorRadius + MinorRadius) * Math.PI * (1 + 3 * System.Math.Pow(exp, 2) / (10 + System.Math.Sqrt(4 - 3 * System.Math.Pow(exp, 2)))) * ((parameterRange.End - parameterRange.Start) / (2 * Math.PI));
			}
			return 0;
		}

		public BaseInterval ParameterRange
		{
			get => parameterRange;
		}

		public double MinorRadius
		{
			get => arc.MinorRadius();
		}

		public double MajorRadius
		{
			get => arc.MajorRadius();
		}

		public override BaseInterval Span() => span;

		public override void Span(BaseInterval value) => span = value;

		public override ViewMode Type() => ViewMode.Rendered;

		public override bool IsDegenerate() => visible;


		public override void Visible(bool value) => visible = value;

		public override Rectangle Bounds()
		{ return bounds; }

		#endregion

		#region Constructors

		public EllipseArcElement(EllipticArc arc) 
		{ 
			this.arc = arc;
			IsLinear();
		}

		public EllipseArcElement(Point center, Vector2D axis, double coefficient, Point endPoint, Point axisPoint)
		{
			this.arc = new EllipticArc(center, axis, coefficient, endPoint, axisPoint);
			this.IsLinear();
		}
		
		public EllipseArcElement(Point centerPoint, Point startPoint, Point prevPoint, Point endPoint, Point axisPoint, Point vertexPoint)
		{
			Vector2D axis; double coefficient;
			// Axis and ratio come from fitting an ellipse about the centre through the start,
			// previous and vertex points; the vertex is also kept as the anchor.
			this.calculateEllipseAxis(centerPoint, startPoint, prevPoint, vertexPoint, out axis, out coefficient);
			this.arc = new EllipticArc(centerPoint, axis, coefficient, endPoint, axisPoint);
            this.anchorPoint = vertexPoint;
            this.IsLinear();
		}

        #endregion

        #region Methods

        private void calculateEllipseAxis(Point centerPoint, Point startPoint, Point prevPoint, Point endPoint, out Vector2D majorAxis, out double coefficient)
		{
			// Fits the centred conic A·x² + B·y² + 2C·xy = 1 through three points relative to the
			// centre: each row holds one point's terms, and the row sums of the inverse, the
			// inverse times (1, 1, 1), are A, B and C.
			Vector2D v1 = Vector2D.Subtract(startPoint, centerPoint);
			Vector2D v2 = Vector2D.Subtract(prevPoint, centerPoint);
			Vector2D v3 = Vector2D.Subtract(endPoint, centerPoint);

			Geometry2.Matrix M = new Geometry2.Matrix(3, 3);
			M.SetValue(0, 0, Math.Pow(v1.X, 2));
			M.SetValue(0, 1, Math.Pow(v1.Y, 2));
			M.SetValue(0, 2, 2 * v1.X * v1.Y);			
			M.SetValue(1, 0, Math.Pow(v2.X, 2));
			M.SetValue(1, 1, Math.Pow(v2.Y, 2));
			M.SetValue(1, 2, 2 * v2.X * v2.Y);			
			M.SetValue(2, 0, Math.Pow(v3.X, 2));
			M.SetValue(2, 1, Math.Pow(v3.Y, 2));
			M.SetValue(2, 2, 2 * v3.X * v3.Y);

            Geometry2.Matrix M1 = M.Inverse();

            if (M1 != null)
			{
				Geometry2.Vector a = M1.GetRowVector(0);
				Geometry2.Vector b = M1.GetRowVector(1);
				Geometry2.Vector c = M1.GetRowVector(2);

				double aa = a[0] + a[1] + a[2];
				double bb = b[0] + b[1] + b[2];
				double cc = c[0] + c[1] + c[2];
				
				// ang removes the xy term; (dd ± df)/2 are the eigenvalues and each semi-axis is
				// 1/√eigenvalue. For (2, 0), (0, 1), (√2, √½): A = ¼, B = 1, C = 0, so ang = 0, dd
				// = 1.25, df = 0.75, x = 2, y = 1.
				double ang = -1 * (0.5 * Math.Atan2(2 * cc, bb - aa));
				double dd = aa + bb;
				double df = (bb - aa) / Math.Cos(2 * ang);
				double x = Math.Sqrt(2 / Math.Abs(dd - df));
				double y = Math.Sqrt(2 / Math.Abs(dd + df));
				// Keeps x as the longer semi-axis, so coefficient = y / x is at most 1; the
				// example gives axis (2, 0) and 0.5.
				if (y > x) { double ab = y; y = x; x = ab; }


				Vector2D mj = Vector2D.RotateAround((Vector2D)new Point(x + centerPoint.X, centerPoint.Y), centerPoint, ang);

				majorAxis = Vector2D.Subtract((Point)mj, centerPoint);
				coefficient = y / x;
			}
			else
            {
				// Used when the points give no inverse: the start vector becomes the axis and the
				// third point is read as centre + axis·cos θ + w·sin θ, θ from AngleBetween,
				// solving for w. Parallel vectors make sin θ zero and the result infinite or NaN.
				majorAxis = Vector2D.Subtract(startPoint, centerPoint);
				double rotationAngle = Vector2D.AngleBetween(majorAxis, v3);
				double paramX = (endPoint.X - centerPoint.X - majorAxis.X * Math.Cos(rotationAngle)) / Math.Sin(rotationAngle);
				double paramY = (endPoint.Y - centerPoint.Y - majorAxis.Y * Math.Cos(rotationAngle)) / Math.Sin(rotationAngle);
				coefficient = new Vector2D(paramX, paramY).Length() / majorAxis.Length();
			}
		}
		
		public override void Draw(Graphics g, BaseInterval ci = null)
        {
			List<Point> l = new List<Point>(); 
			double s, e; 
			if (ci != null)
            {
				s = ci.Start;
				e = ci.End;
			}
			else
            {
				s = this.parameterRange.Start;
				e = this.parameterRange.End;
            }
			// Step is the range times base.Weight(). Start() and End() are added exactly at the
			// ends, since the last stepped sample may pass e; when s > e the polyline begins at
			// End() and finishes at Start().
			double d = (e - s) * base.Weight();
			if (s <= e)
			{
				l.Add(Start());
				while (s < e)
				{
					s += d;
					l.Add((Point)this.arc.Ellipse().PointAt(s));
				}
				l.Add(End());
			} else
            {
				l.Add(End());
				while (s > e)
				{
					s -= d;
					l.Add((Point)this.arc.Ellipse().PointAt(s));
				}
				l.Add(Start());
			}
			Polyline polyline = new Polyline();
			foreach (Point i2 in l)
			{
				polyline.Add(i2.X, i2.Y);
			}
			g.Polyline(polyline);
		}

		public override CurveSpan Build(PlaneProjector a1)
		{
			T.Axis v = a1.CreateAxis(new Line2D((Point)new Vector2D(0.0, 0.0), Offset));
			TFlex.Model.Model3D.Geometry.Point3D o = a1.ToWorldPoint((Point)new Vector2D(0.0, 0.0));
			// The axis direction is Offset projected through the plane, the local origin is mapped
			// to world, radii and origin are scaled by base.Weight(), and the span is
			// parameterRange; the curve is also kept in the curve field.
			return new CurveSpan(this.curve = new TFlex.Model.Model3D.Geometry.EllipseCurve(MinorRadius * base.Weight(), MajorRadius * base.Weight(), o * base.Weight(), new TFlex.Model.Model3D.Geometry.Direction(a1.Normal), new TFlex.Model.Model3D.Geometry.Direction(v.Direction)), this.parameterRange);
		}

		public override Segment Clone()
        {
			// Only the arc is passed on; anchorPoint and span are not copied.
			return new EllipseArcElement(this.arc);
        }

		public override bool IsLinear()
		{
			// DistanceTo supplies the parameters of the two ends; the start is lowered by 2π until
			// it is not above the end, so 5.5 and 1 become about -0.78 and 1.
			double sa = arc.Ellipse().DistanceTo((Vector2D)Start());
			double ea = arc.Ellipse().DistanceTo((Vector2D)End());
			while (ea < sa) sa -= 2 * Math.PI;
			this.parameterRange = new BaseInterval(sa, ea);
			Rectangle r = new Rectangle();
			// A NaN end leaves a default rectangle. Otherwise points every 0.1 along the range are
			// built in a local frame at the centre, mapped to world through a Frame2D on the
			// perpendicular, and joined with the exact ends.
			if (!double.IsNaN(parameterRange.Start) && !double.IsNaN(parameterRange.End))
			{
				Vector2D v = this.arc.Perpendicular();
				Frame2D wp = new Frame2D(CenterPoint, v);
				List<Point> l = new List<Point>();
				l.Add(Start());
				l.Add(End());
				double step = 0.1d;
				double angle = parameterRange.Start;
				while (angle <= parameterRange.End)
				{
					Point local = new TFlex.Drawing.Point(MajorRadius * Math.Cos(angle), MinorRadius * Math.Sin(angle));
					angle += step;
					l.Add(wp.ToWorld(local));
				}
				double[] ra = this.GetExtents(l);
				r.Left = ra[0];
				r.Right = ra[1];
				r.Bottom = ra[2];
				r.Top = ra[3];
			}
			bounds = r;
			return true;
		}
		public override Point[] GetPoints()
        {
			var controlPoints = new Point[4];

			return controlPoints;
		}
		/// <summary>
		/// Needs at least one point, since the first seeds the extremes; the result is ordered
		/// minX, maxX, minY, maxY.
		/// </summary>
		public double[] GetExtents(List<Point> L)
		{
			double[] bounds = new double[4];
			double minX = L[0].X;
			double minY = L[0].Y;
			double maxX = L[0].X;
			double maxY = L[0].Y;
			foreach (Point pnt in L)
			{
				if (pnt.X > maxX)
					maxX = pnt.X;
				if (pnt.X < minX)
					minX = pnt.X;
				if (pnt.Y > maxY)
					maxY = pnt.Y;
				if (pnt.Y < minY)
					minY = pnt.Y;
			}
			bounds[0] = minX;
			bounds[1] = maxX;
			bounds[2] = minY;
			bounds[3] = maxY;
			return bounds;
		}


		public override SnapPoint SampleAt(double pp)
		{
			// Out-of-range parameters give null. The distance is Length scaled by where pp lies in
			// span: length 10, span 0..2 and pp 0.5 give 2.5.
			if (pp <= ParameterRange.End && pp >= ParameterRange.Start)
			{
				double param = Length() / (span.End - span.Start) * (pp - span.Start);
				Vector2D point = arc.Ellipse().PointAt(pp);
				return new SnapPoint(param, point, Type(), pp, double.NaN);
			} else
				return null;
		}

		public override SnapPoint SampleTangent(double sl)
		{
			if (span != null && !double.IsNaN(sl))
			{
				if (span.Start <= sl || span.End >= sl)
				{
					// Maps sl linearly from span onto a parameter counted from zero: range width
					// π, span 0..10 and sl 5 give π/2, which SampleAt then checks against the
					// range.
					double pp = (ParameterRange.End - ParameterRange.Start) / (span.End - span.Start) * (sl - span.Start);
					return SampleAt(pp);
				}
				return null;
			}
			return null;
		}
		Point MidPoint()
		{
			double p = ParameterRange.Start + (ParameterRange.End - ParameterRange.Start) / 2;
			return ((Point)SampleAt(p).Position);
		}
		public override Outline CreateOutline(Document md, TFlex.Model.Page page, Node startNode, out Node endNode, out Node centerNode, Node axisNode = null)
		{
			if (!initialized) IsLinear();
			Node start_N = startNode;
			Node axis_N = axisNode;
			Node center_N = null;
			Node prev_N = null; 
			Point anchor = AnchorPoint;
			double deltaX = anchor.X - End().X;
			double deltaY = anchor.Y - End().Y;
			Direction sd = new Direction(deltaX, deltaY, 0);
			
			anchor = AnchorPoint;
			double deltaX2 = anchor.X - Start().X;
			double deltaY2 = anchor.Y - Start().Y;
			Direction ad = new Direction(deltaX2, deltaY2, 0);
			
			// The z of (anchor − End) × (anchor − Start) gives the arc's turning direction
			// relative to the anchor; when negative, start and axis nodes are swapped while the
			// outline is built and swapped back afterwards.
			Direction cd = sd.CrossProduct(ad);
			
			// A reversed segment takes the caller's axis node as its start and the start node as
			// its axis.
			if (base.Reversed())
            {
				start_N = axisNode;
				axis_N = startNode;
			}			
			
			// Nodes the caller did not supply are created at the arc start, arc end, anchor and
			// centre and regenerated before use; center_N and prev_N are always created here.
			if (start_N == null)
			{
				Point np = arc.StartPoint(); 
				start_N = new FreeNode(md, np.X, np.Y);
				start_N.Page = page;
				start_N.Regenerate(false);
			}
			
			if (axis_N == null)
			{
				Point np = arc.EndPoint();
				axis_N = new FreeNode(md, np.X, np.Y);
				axis_N.Page = page;
				axis_N.Regenerate(false);
			}
			
			if (center_N == null)
			{
				Point np = AnchorPoint;
				center_N = new FreeNode(md, np.X, np.Y);
				center_N.Page = page;
				center_N.Regenerate(false);
			}
			
			if (prev_N == null)
			{
				Point np = arc.Center();
				prev_N = new FreeNode(md, np.X, np.Y);
				prev_N.Page = page;
				prev_N.Regenerate(false);
			}
			
			if (cd.Z < 0)
			{
				Node n = start_N;
				start_N = axis_N;
				axis_N = n;
			}

			// The node at the arc centre comes first, then the start, the end and the node at the
			// anchor.
			EllipseArcOutline oL = new EllipseArcOutline(md, prev_N, start_N, axis_N, center_N);
			oL.Page = page;
			oL.Regenerate(false);

			if (cd.Z < 0)
			{
				Node n = start_N;
				start_N = axis_N;
				axis_N = n;
			}
			
			// The end node returned for chaining is the start for a reversed segment and the axis
			// node otherwise; centerNode receives the start node.
			if (base.Reversed())
            {
				endNode = start_N;
            } else
            {
				endNode = axis_N;
            }
			
			centerNode = start_N;

			return oL;
		}

		public override Outline CreateOutline(Document md, Page page, Node sn, Frame2D p, out Node nn, out Node cn, Node an = null)
		{
			// Same steps as the overload above, except that new node positions are mapped through
			// p.ToWorld; nodes supplied by the caller are used as they are.
			if (!initialized) IsLinear();
			Node start_N = sn;
			Node axis_N = an;
			Node center_N = null;
			Node prev_N = null;
			Point anchor = AnchorPoint;
			double deltaX = anchor.X - End().X;
			double deltaY = anchor.Y - End().Y;
			Direction sd = new Direction(deltaX, deltaY, 0);
			
			anchor = AnchorPoint;
			double deltaX2 = anchor.X - Start().X;
			double deltaY2 = anchor.Y - Start().Y;
			Direction ad = new Direction(deltaX2, deltaY2, 0);
			
			Direction cd = sd.CrossProduct(ad);
			
			if (base.Reversed())
            {
				start_N = an;
				axis_N = sn;
			}
			
			if (start_N == null)
			{
				Point np = p.ToWorld(arc.StartPoint());
				start_N = new FreeNode(md, np.X, np.Y);
				start_N.Page = page;
				start_N.Regenerate(false);
			}
			
			if (axis_N == null)
			{
				Point np = p.ToWorld(arc.EndPoint());
				axis_N = new FreeNode(md, np.X, np.Y);
				axis_N.Page = page;
				axis_N.Regenerate(false);
			}
			
			if (center_N == null)
			{
				Point np = p.ToWorld(AnchorPoint);
				center_N = new FreeNode(md, np.X, np.Y);
				center_N.Page = page;
				center_N.Regenerate(false);
			}

			if (prev_N == null)
			{
				Point np = p.ToWorld(arc.Center());
				prev_N = new FreeNode(md, np.X, np.Y);
				prev_N.Page = page;
				prev_N.Regenerate(false);
			}

			if (cd.Z < 0)
			{
				Node n = start_N;
				start_N = axis_N;
				axis_N = n;
			}

			EllipseArcOutline oL = new EllipseArcOutline(md, prev_N, start_N, axis_N, center_N);
			oL.Page = page;
			oL.Regenerate(false);
			
			if (cd.Z < 0)
			{
				Node n = start_N;
				start_N = axis_N;
				axis_N = n;
			}
			if (base.Reversed())
            {
				nn = start_N;
			} else
            {
				nn = axis_N;
			}
			cn = start_N;
			return oL;
		}
	}
	#endregion
}

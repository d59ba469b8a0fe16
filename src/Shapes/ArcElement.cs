/*
 * Adapts a Geometry2.Ellipse, kept in one field, to a closed plain contour. Its properties derive
 * bounding points by adding or subtracting the axis or perpendicular from the centre. Draw
 * approximates the curve with a dense polyline, Build turns it into one 3D ellipse span over a
 * full turn, and SampleAt maps a fraction of a turn to a snap point. The outline methods place
 * free nodes at StartPoint and EndPoint and join them with a two-point ellipse outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Geometry;
using Geometry2;
using Vector2D = Geometry2.Vector2D;
using Segment = Geometry2.Segment;
using Contour = Geometry2.Contour;

namespace Shapes
{
	public class ArcElement : Contour
	{
		
		int order = 0;

		/// <summary>
		/// All geometry comes from this ellipse, and every property reads it afresh, so moving the
		/// centre moves every derived point.
		/// </summary>
		Geometry2.Ellipse ellipse;

		public int Order
		{
			get => order;
			set => order = value;
		}

		public Vector2D Axis
		{
			get => ellipse.Axis();
		}
		/// <summary>
		/// Левая вершина ограничивающего прямоугольника
		/// </summary>
		public TFlex.Drawing.Point StartPoint //левая обрамляющая вершина
		{
			// For centre (5, 0) and axis (3, 0) this gives (2, 0), and EndPoint gives (8, 0); the
			// subtraction is done on Vector2D and cast back to a drawing point.
			get => (TFlex.Drawing.Point)((Vector2D)ellipse.Center() - ellipse.Axis());
		}
		/// <summary>
		/// Правая вершина ограничивающего прямоугольника
		/// </summary>
		public TFlex.Drawing.Point EndPoint //правая обрамляющая вершина 
		{
			get => ellipse.Center() + ellipse.Axis();
		}

		/// <summary>
		/// Центральная точка
		/// </summary>
		public TFlex.Drawing.Point CenterPoint
		{
			get => ellipse.Center();
			set => ellipse.Center(value);
		}
		public double MajorRadius
		{
			get => ellipse.MinorRadius();
		}
		public double MinorRadius
		{
			get => ellipse.MajorRadius();
		}
		public double StartAngle
		{
			get => ellipse.Ratio();
		}	
		/// <summary>
		/// Правая точка большой оси
		/// </summary>
		public TFlex.Drawing.Point PlusOffset
		{
			get => ellipse.Center() + ellipse.ScaledPerpendicular();
		}
		/// <summary>
		/// Левая точка большой оси
		/// </summary>
		public TFlex.Drawing.Point MinusOffset
		{
			get => (TFlex.Drawing.Point)((Vector2D)ellipse.Center() - ellipse.ScaledPerpendicular());
		}
		public double ArcAngle
		{
			get => ellipse.AxisAngle();
		}
		
		/// <summary>
		/// Длина кривой
		/// </summary>
		public double Perimeter
		{
			get
			{
				// Uses Ramanujan's second approximation π(a+b)(1+3h/(10+√(4−3h))), where h is l
				// squared, so the order of the two radii does not matter. Equal radii of 1 give l
				// = 0 and 2π. A zero radius returns 0.
				double tb = 0;
				if (MajorRadius != 0 && MinorRadius != 0)
				{
					double l = (MinorRadius - MajorRadius) / (MinorRadius + MajorRadius);
					tb = (MinorRadius + MajorRadius) * Math.PI * (1 + 3 * Math.Pow(l, 2) / (10 + Math.Sqrt(4 - 3 * Math.Pow(l, 2))));
				}
				return tb;
			}
		}
		/// <summary>
		/// Основной конструктор
		/// </summary>
		/// <param name="p">Центр</param>
		/// <param name="a">Полуось</param>
		public ArcElement(TFlex.Drawing.Point p, Vector2D a, double ae) : base(Contour.ContourKind.Plain)
		{
			ellipse = new Geometry2.Ellipse(p, a, ae);
		}
		public ArcElement(Geometry2.Ellipse be) : base(Contour.ContourKind.Plain)
		{
			ellipse = be;
		}
		/// <summary>
		/// Рисование эллипса ломаной
		/// </summary>
		public override void Draw(TFlex.Drawing.Graphics g, TFlex.Model.Model3D.Geometry.BaseInterval I = null)
		{
			// With no interval the whole turn is sampled; with one, Start and End are fractions of
			// a turn, so 0.25..0.5 becomes π/2..π. About 10000 steps are taken, te itself is not
			// added, and End ≤ Start yields an empty polyline.
			double ts = 0;
			double te = 2 * Math.PI;
			double d = 2 * Math.PI / 10000;
			if (I != null)
			{
				ts = I.Start * 2d * Math.PI;
				te = I.End * 2d * Math.PI;
				d = (te - ts) / 10000;
			}
			TFlex.Drawing.Polyline nugl = new TFlex.Drawing.Polyline();
			while (ts < te)
			{
				Vector2D point = ellipse.PointAt(ts);
				nugl.Add(point.X, point.Y);
				ts += d;	
			}
			g.Polyline(nugl);
		}


		public override TFlex.Drawing.Point[] GetPoints()
		{
			var controlPoints = new TFlex.Drawing.Point[1];
			return controlPoints;
		}
		

		public override Segment.SegmentChain Build(PlaneProjector ws)
		{
			List<Segment.CurveSpan> L = new List<Segment.CurveSpan>();
			// Radii are scaled by base.Tolerance(), the centre is mapped to world by the
			// projector, the normal is fixed to +Z and the reference direction comes from the
			// ellipse perpendicular; the single span covers 0..2π.
			TFlex.Model.Model3D.Geometry.EllipseCurve T = new TFlex.Model.Model3D.Geometry.EllipseCurve(MajorRadius * base.Tolerance(), MinorRadius * base.Tolerance(), ws.ToWorldPoint(CenterPoint), new TFlex.Model.Model3D.Geometry.Direction(0, 0, 1), new TFlex.Model.Model3D.Geometry.Direction(ellipse.Perpendicular().X, ellipse.Perpendicular().Y, 0));
			Segment.CurveSpan kr = new Segment.CurveSpan(T, new TFlex.Model.Model3D.Geometry.Interval(0, 2 * Math.PI));
			L.Add(kr);
			return new Segment.SegmentChain(L.ToArray(), base.Kind());
		}



		public override bool AssignIntervals()
		{
			return true;
		}

		/// <summary>
		/// ch is a fraction of a full turn. Parameter becomes that fraction of the perimeter. The
		/// angle is passed to PointAt in radians and kept in degrees as StartParameter.
		/// </summary>
		public override SnapPoint SampleAt(double ch)
		{
			SnapPoint bs = new SnapPoint();
			// For ch = 0.25 the angle is π/2, StartParameter is 90, Parameter is a quarter of
			// Perimeter and EndParameter keeps 0.25.
			double ll = Perimeter * ch;
			double chw = AngleExtensions.ToDegrees(2 * Math.PI * ch);
			TFlex.Drawing.Point point = (TFlex.Drawing.Point)ellipse.PointAt(2 * Math.PI * ch);
			bs.Position = (Vector2D)point;
			bs.IsTangent = false;
			bs.StartParameter = chw;
			bs.Parameter = ll;
			bs.EndParameter = ch;
			return bs;
		}

		public override Contour Clone()
		{
			// Built from the same ellipse field, then given this contour's kind, which the
			// constructor would otherwise set to Plain.
			Contour bt = new ArcElement(ellipse);
			bt.Kind(base.Kind());
			return bt;
		}

		public TFlex.Model.Model2D.Outline CreateOutlineOnWorkplane(TFlex.Model.Document md, TFlex.Model.Model3D.Workplane wp)
		{
			TFlex.Model.Model2D.FreeNode sn, en;
			// Both nodes go on the workplane's page and are regenerated before the outline
			// references them; the outline's last argument is MajorRadius.
			TFlex.Drawing.Point Point = StartPoint;
			sn = new TFlex.Model.Model2D.FreeNode(md, Point.X, Point.Y);
			sn.Page = wp.Page;
			sn.Regenerate(false);
			Point = EndPoint;
			en = new TFlex.Model.Model2D.FreeNode(md, Point.X, Point.Y);
			en.Page = wp.Page;
			en.Regenerate(false);
			TFlex.Model.Model2D.TwoPointEllipseOutline e = new TFlex.Model.Model2D.TwoPointEllipseOutline(md, sn, en, MajorRadius);
			e.Page = wp.Page;
			e.Regenerate(false);
			return e;
		}

		public override TFlex.Model.Model2D.Outline[] CreateOutlines(TFlex.Model.Document md, TFlex.Model.Page p)
		{
			// Same node and outline steps as CreateOutlineOnWorkplane, but on the given page and
			// returned as a one-element array.
			List<TFlex.Model.Model2D.Outline> ll = new List<TFlex.Model.Model2D.Outline>();
			TFlex.Model.Model2D.FreeNode sn, en;
			TFlex.Drawing.Point Point = StartPoint;
			sn = new TFlex.Model.Model2D.FreeNode(md, Point.X, Point.Y);
			sn.Page = p;
			sn.Regenerate(false);
			Point = EndPoint;
			en = new TFlex.Model.Model2D.FreeNode(md, Point.X, Point.Y);
			en.Page = p;
			en.Regenerate(false);
			TFlex.Model.Model2D.Outline nl = new TFlex.Model.Model2D.TwoPointEllipseOutline(md, sn, en, MajorRadius);
			nl.Page = p;
			nl.Regenerate(false);
			ll.Add(nl);
			return ll.ToArray();
		}
	}
}

/*
 * Describes a circle by a centre point, a second point and a numeric value, and turns it into an
 * EllipseOutline built on two free nodes, either in given coordinates or mapped through a Frame2D.
 * It paints nothing itself, reports a square bounds rectangle around the centre and returns its
 * two points as control points.
 */
using System.Collections.Generic;
using System.Linq;
using T = TFlex.Model.Model3D.Geometry;
using Geometry;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model2D;
using TFlex.Drawing;
using TFlex.Model.Model3D.Geometry;
using Geometry2;
using Segment = Geometry2.Segment;
using Contour = Geometry2.Contour;

namespace Shapes
{
	public class CircleElement : Contour
	{
		/// <summary>
		/// _center and _radius are the two node positions, in that order, used by both outline
		/// methods.
		/// </summary>
		Geometry.Point2D _center;
		Geometry.Point2D _radius;
		/// <summary>
		/// Passed unchanged to EllipseOutline and used, halved, for the bounds.
		/// </summary>
		double _raduisValue;
		

		/// <summary>
		/// Ограничивающий прямоугольник точки
		/// </summary>
		public override TFlex.Drawing.Rectangle Bounds()
		{
			// Corners are centre ± value/2, top-left then bottom-right: centre (0, 0) and value 4
			// give (-2, 2) and (2, -2).
			return new TFlex.Drawing.Rectangle((TFlex.Drawing.Point)new Geometry.Point2D(_center.X - _raduisValue / 2, _center.Y + _raduisValue / 2), (TFlex.Drawing.Point)new Geometry.Point2D(_center.X + _raduisValue / 2, _center.Y - _raduisValue / 2));
		}

		public override bool AssignIntervals() { return true; }

		/// <summary>
		/// Никак, так как элементы являются ссылочными
		/// </summary>
		public override void Draw(TFlex.Drawing.Graphics g, TFlex.Model.Model3D.Geometry.BaseInterval i = null)
		{
			
		}

		public CircleElement(Geometry.Point2D c, Geometry.Point2D r, double rad):base(Contour.ContourKind.Plain)
		{
			_center = c;
			_radius = r;
			_raduisValue = rad;
		}

		public override TFlex.Model.Model2D.Outline[] CreateOutlines(TFlex.Model.Document md, TFlex.Model.Page p)
		{
			List<TFlex.Model.Model2D.Outline> L = new List<TFlex.Model.Model2D.Outline>();
			TFlex.Model.Model2D.FreeNode sn, en;
			sn = new TFlex.Model.Model2D.FreeNode(md, _center.X, _center.Y);
			en = new TFlex.Model.Model2D.FreeNode(md, _radius.X, _radius.Y);

			// Both nodes are regenerated before the outline that references them is created.
			sn.Regenerate(false);
			en.Regenerate(false);

			TFlex.Model.Model2D.EllipseOutline bnd = new TFlex.Model.Model2D.EllipseOutline(md, sn, en, _raduisValue);
			bnd.Regenerate(false);
			L.Add(bnd);
			return L.ToArray();
		}

		public override TFlex.Model.Model2D.Outline[] CreateOutlines(TFlex.Model.Document md,
			TFlex.Model.Page p, Frame2D wp)
		{
			List<TFlex.Model.Model2D.Outline> L = new List<TFlex.Model.Model2D.Outline>();
			// Only the two points are mapped into world coordinates; the numeric value is passed
			// as is.
			TFlex.Drawing.Point stP = wp.ToWorld((TFlex.Drawing.Point)_center);
			TFlex.Drawing.Point enP = wp.ToWorld((TFlex.Drawing.Point)_radius);

			TFlex.Model.Model2D.FreeNode sn = new
				TFlex.Model.Model2D.FreeNode(md, stP.X, stP.Y);
			TFlex.Model.Model2D.FreeNode en = new
				TFlex.Model.Model2D.FreeNode(md, enP.X, enP.Y);

			sn.Regenerate(false);
			en.Regenerate(false);

			TFlex.Model.Model2D.EllipseOutline bnd = new
				TFlex.Model.Model2D.EllipseOutline(md, sn, en, _raduisValue);
			bnd.Regenerate(false);
			L.Add(bnd);
			return L.ToArray();
		}

		public override Segment.SegmentChain Build(PlaneProjector w)
		{
			return default(Segment.SegmentChain);
		}

		public override TFlex.Drawing.Point[] GetPoints()
		{
			// Centre first, then the second point.
			return new List<TFlex.Drawing.Point>() { (TFlex.Drawing.Point)_center, (TFlex.Drawing.Point)_radius }.ToArray();
		}
	}
}

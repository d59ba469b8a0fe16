/*
 * Describes a full circle through a Circle object while the inherited segment dictionary stays
 * empty, so outline creation, drawing, building, sampling and cloning are overridden to work from
 * center and radius. Fractions of a turn in 0 to 1 map to angles 0 to 2π measured from the
 * positive X direction. Draw and SampleAt both turn those angles into points through
 * Tolerance(angle).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Geometry2;
using Shapes;

namespace Shapes
{
    public class CircleSegment : Contour
    {
        private Circle circle;

        /// <summary>
        /// Same signature as the virtual Kind() on Contour but returns the center, so it hides it:
        /// through a CircleSegment reference this gives the center, through a Contour reference the
        /// kind, which is why Build and Clone call base.Kind().
        /// </summary>
        public TFlex.Drawing.Point Kind()
        {
            return this.circle.Center();
        }
        public void Center(TFlex.Drawing.Point center)
        {
            this.circle.Center(center);
        }
        /// <summary>
        /// Hides Contour.Segments() the same way and returns the radius.
        /// </summary>
        public double Segments()
        {
            return this.circle.Radius();
        }
        public CircleSegment(TFlex.Drawing.Point center, double radius) : base(ContourKind.Plain)
        {
            this.circle = new Circle(center, radius);
        }
        public CircleSegment(Circle circle) : base(ContourKind.Plain)
        {
            this.circle = circle;
        }
        /// <summary>
        /// The point's own X and Y are used, with no center subtracted. X over radius is limited to
        /// -1..1 before Acos, and points below the X axis take 2π minus the angle. Example: radius
        /// 2 and point (0, -2) give Acos(0) = π/2, then 3π/2.
        /// </summary>
        public double AngleOf(TFlex.Drawing.Point point)
        {
            double ratio = point.X / this.circle.Radius();
            ratio = MathUtil.Clamp(-1d, ratio, 1d);
            double angle = Math.Acos(ratio);
            if (point.Y < 0d)
            {
                angle = 2d * Math.PI - angle;
            }
            return angle;
        }
        /// <summary>
        /// Returns center plus radius times (cos, sin). Example: center (1, 1), radius 2, angle π/2
        /// gives (1, 3).
        /// </summary>
        public TFlex.Drawing.Point Tolerance(double angle)
        {
            double offsetX = this.circle.Radius() * Math.Cos(angle);
            TFlex.Drawing.Point point = this.circle.Center();
            double x = offsetX + point.X;
            double offsetY = this.circle.Radius() * Math.Sin(angle);
            point = this.circle.Center();
            return new TFlex.Drawing.Point(x, offsetY + point.Y);
        }
        /// <summary>
        /// The center node is placed on the workplane's page and regenerated before the circle
        /// outline is built on it with the radius.
        /// </summary>
        public TFlex.Model.Model2D.Outline CreateOutline(TFlex.Model.Document document, TFlex.Model.Model3D.Workplane workplane)
        {
            TFlex.Drawing.Point point = this.circle.Center();
            TFlex.Model.Parameter x = (TFlex.Model.Parameter)point.X;
            point = this.circle.Center();
            TFlex.Model.Model2D.FreeNode freeNode = new TFlex.Model.Model2D.FreeNode(document, x, (TFlex.Model.Parameter)point.Y);
            freeNode.Page = workplane.Page;
            freeNode.Regenerate(false);
            TFlex.Model.Model2D.CircleOutline circleOutline = new TFlex.Model.Model2D.CircleOutline(document, freeNode, this.circle.Radius());
            circleOutline.Page = workplane.Page;
            circleOutline.Regenerate(false);
            return circleOutline;
        }
        public override TFlex.Model.Model2D.Outline[] CreateOutlines(TFlex.Model.Document document, TFlex.Model.Page page)
        {
            List<TFlex.Model.Model2D.Outline> list = new List<TFlex.Model.Model2D.Outline>();
            TFlex.Drawing.Point point = this.circle.Center();
            TFlex.Model.Parameter x = (TFlex.Model.Parameter)point.X;
            point = this.circle.Center();
            TFlex.Model.Model2D.FreeNode freeNode = new TFlex.Model.Model2D.FreeNode(document, x, (TFlex.Model.Parameter)point.Y);
            freeNode.Page = page;
            freeNode.Regenerate(false);
            TFlex.Model.Model2D.CircleOutline circleOutline = new TFlex.Model.Model2D.CircleOutline(document, freeNode, this.circle.Radius());
            circleOutline.Page = page;
            circleOutline.Regenerate(false);
            list.Add(circleOutline);
            return list.ToArray();
        }
        /// <summary>
        /// Only the center goes through frame.ToWorld; the radius is passed unchanged.
        /// </summary>
        public override TFlex.Model.Model2D.Outline[] CreateOutlines(TFlex.Model.Document document, TFlex.Model.Page page, Frame2D frame)
        {
            List<TFlex.Model.Model2D.Outline> list = new List<TFlex.Model.Model2D.Outline>();
            TFlex.Drawing.Point point = frame.ToWorld(this.circle.Center());
            TFlex.Model.Model2D.FreeNode freeNode = new TFlex.Model.Model2D.FreeNode(document, (TFlex.Model.Parameter)point.X, (TFlex.Model.Parameter)point.Y);
            freeNode.Page = page;
            freeNode.Regenerate(false);
            TFlex.Model.Model2D.CircleOutline circleOutline = new TFlex.Model.Model2D.CircleOutline(document, freeNode, this.circle.Radius());
            circleOutline.Page = page;
            circleOutline.Regenerate(false);
            list.Add(circleOutline);
            return list.ToArray();
        }
        /// <summary>
        /// Without an interval the whole circle is drawn; otherwise the fractions become angles and
        /// an arc runs through start, midpoint and end. Example: [0, 0.25] gives angles 0, π/4 and
        /// π/2.
        /// </summary>
        public override void Draw(TFlex.Drawing.Graphics graphics, TFlex.Model.Model3D.Geometry.BaseInterval interval = null)
        {
            if (interval == null)
            {
                graphics.Circle(this.circle.Center(), this.circle.Radius());
                return;
            }
            double start = interval.Start * 2d * Math.PI;
            double end = interval.End * 2d * Math.PI;
            TFlex.Drawing.Point point = this.Tolerance(start);
            TFlex.Drawing.Point point2 = this.Tolerance(start + (end - start) / 2d);
            TFlex.Drawing.Point point3 = this.Tolerance(end);
            graphics.Arc3Points(point, point2, point3);
        }
        public override TFlex.Drawing.Point[] GetPoints()
        {
            return new TFlex.Drawing.Point[]
            {
                this.circle.Center()
            };
        }
        public override Segment.SegmentChain Build(PlaneProjector projector)
        {
            List<Segment.CurveSpan> list = new List<Segment.CurveSpan>();
            // The radius is multiplied by Contour.Tolerance(), the only overload that fits a call
            // with no arguments, so radius 5 with the default 0.001 gives 0.005. The center is
            // mapped through the projector, and the directions (0, 0, 1) and (1, 0, 0) are fixed.
            TFlex.Model.Model3D.Geometry.CircleCurve curve = new TFlex.Model.Model3D.Geometry.CircleCurve(this.circle.Radius() * this.Tolerance(), projector.ToWorldPoint(this.circle.Center()), new TFlex.Model.Model3D.Geometry.Direction(0d, 0d, 1d), new TFlex.Model.Model3D.Geometry.Direction(1d, 0d, 0d));
            Segment.CurveSpan item = new Segment.CurveSpan(curve, new TFlex.Model.Model3D.Geometry.Interval(0d, 2d * Math.PI));
            list.Add(item);
            return new Segment.SegmentChain(list.ToArray(), base.Kind());
        }
        /// <summary>
        /// Returns true without setting any spans, since Draw and SampleAt here work from angles;
        /// the base intervalsAssigned flag stays false.
        /// </summary>
        public override bool AssignIntervals()
        {
            return true;
        }
        /// <summary>
        /// parameter is a fraction of a full turn. Example: radius 1 and parameter 0.5 give
        /// Parameter π as arc length, StartParameter 180 in degrees and EndParameter 0.5, at center
        /// plus (-1, 0).
        /// </summary>
        public override SnapPoint SampleAt(double parameter)
        {
            SnapPoint snap = new SnapPoint();
            double length = 2d * Math.PI * this.circle.Radius() * parameter;
            double angle = Geometry.AngleExtensions.ToDegrees(2d * Math.PI * parameter);
            TFlex.Drawing.Point point = this.Tolerance(2d * Math.PI * parameter);
            snap.Position = (Vector2D)point;
            snap.IsTangent = false;
            snap.StartParameter = angle;
            snap.Parameter = length;
            snap.EndParameter = parameter;
            return snap;
        }
        /// <summary>
        /// Builds a new circle from center and radius and copies the kind through base.Kind();
        /// tolerance is not copied and returns to 0.001.
        /// </summary>
        public override Contour Clone()
        {
            Contour contour = new CircleSegment(this.circle.Center(), this.circle.Radius());
            contour.Kind(base.Kind());
            return contour;
        }
    }
}

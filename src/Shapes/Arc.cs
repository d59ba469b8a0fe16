/*
 * An arc segment built on a CircleFrame that holds the center and both end vectors, with start and
 * end mapped to its A and B ends. IsLinear recomputes the cached angle interval (radians, with
 * start not above end) and the bounding rectangle. The constructors call it, but the Start, End
 * and Center setters do not, so it must be called again after they change the frame. Sampling,
 * drawing, the 3D curve and the host outline all read the cached angles, and the separately set
 * span gives SampleAt and SampleTangent their parameter range.
 */
using System;
using System.Collections.Generic;
using a;
using GeometryTools;
using Geometry2;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;

namespace Shapes
{
    public class Arc : Segment
    {
        /// <summary>
        /// Returned by IsDegenerate and written only by Visible.
        /// </summary>
        private bool isDegenerate;

        private Rectangle bounds;

        private CircleFrame circle;

        /// <summary>
        /// Parameter range set through Span(value); with its default (0,0), SampleAt divides by
        /// zero.
        /// </summary>
        private BaseInterval span = new BaseInterval(0.0, 0.0);

        /// <summary>
        /// Radians, filled in by IsLinear.
        /// </summary>
        private BaseInterval angles = new BaseInterval(0.0, 0.0);

        public override Point Start()
        {
            return circle.EndA();
        }

        public override void Start(Point value)
        {
            circle.SetVectorA(value);
        }

        public override Point End()
        {
            return circle.EndB();
        }

        public override void End(Point value)
        {
            circle.SetVectorB(value);
        }

        public Point Center
        {
            get
            {
                return circle.Origin();
            }
            set
            {
                circle.Origin(value);
            }
        }

        public double Radius
        {
            get
            {
                return circle.Length();
            }
        }

        public override double Length()
        {
            double sweep = angles.End - angles.Start;
            // The radius is taken as the center–start distance and multiplied by the sweep in
            // radians: radius 2 over π/2 gives π.
            return GeometryMath.DistanceTo(Center, Start()) * sweep;
        }

        public override BaseInterval Span()
        {
            return span;
        }

        public override void Span(BaseInterval value)
        {
            span = value;
        }

        public override ViewMode Type()
        {
            return ViewMode.Shaded;
        }

        public override bool IsDegenerate()
        {
            return isDegenerate;
        }

        public override void Visible(bool value)
        {
            isDegenerate = value;
        }

        public override Rectangle Bounds()
        {
            return bounds;
        }

        public Arc(Point start, Point end, Point center)
        {
            circle = new CircleFrame(center, start, end);
            // Fills angles and bounds; the returned value is not used.
            IsLinear();
        }

        public Arc(CircleFrame frame)
        {
            circle = frame;
            IsLinear();
        }

        public override bool IsLinear()
        {
            Vector2D startVector = Vector2D.Subtract(Start(), Center);
            Vector2D endVector = Vector2D.Subtract(End(), Center);
            double startAngle = circle.Projection(startVector);
            double endAngle = circle.Projection(endVector);
            if (endAngle < startAngle)
            {
                // Lowering the start by a full turn keeps the sweep positive from start to end:
                // start 3π/2 and end π/2 become −π/2 to π/2.
                startAngle -= Math.PI * 2.0;
            }
            angles = new BaseInterval(startAngle, endAngle);
            // 180/π converts both angles to degrees for the quadrant tests below.
            startAngle *= 57.29577951308232;
            endAngle *= 57.29577951308232;
            double top = 0.0;
            double right = 0.0;
            double left = 0.0;
            double bottom = 0.0;
            // A side reaches the full radius only if the sweep passes the direction of that side;
            // the negative forms cover starts that were moved below zero.
            if ((startAngle <= 90.0 && endAngle >= 90.0) || (startAngle <= -270.0 && endAngle >= -270.0))
            {
                top = Radius;
            }
            if ((startAngle <= 180.0 && endAngle >= 180.0) || (startAngle <= -180.0 && endAngle >= -180.0))
            {
                left = 0.0 - Radius;
            }
            if ((startAngle <= 270.0 && endAngle >= 270.0) || (startAngle <= -90.0 && endAngle >= -90.0))
            {
                bottom = 0.0 - Radius;
            }
            if (startAngle <= 0.0 && endAngle >= 0.0)
            {
                right = Radius;
            }
            // A side still at 0 was not reached, so it takes the farther of the two end vectors.
            // Radius 1 from 0° to 90° gives right and top of 1 from the tests, and left and bottom
            // of 0 from the end vectors (1,0) and (0,1), so the bounds run from center + (0,0) to
            // center + (1,1).
            if (top == 0.0)
            {
                top = ((!(startVector.Y > endVector.Y)) ? endVector.Y : startVector.Y);
            }
            if (right == 0.0)
            {
                right = ((!(startVector.X > endVector.X)) ? endVector.X : startVector.X);
            }
            if (left == 0.0)
            {
                left = ((!(startVector.X < endVector.X)) ? endVector.X : startVector.X);
            }
            if (bottom == 0.0)
            {
                bottom = ((!(startVector.Y < endVector.Y)) ? endVector.Y : startVector.Y);
            }
            Point center = Center;
            bounds = new Rectangle(left + center.X, bottom + center.Y, right + center.X, top + center.Y);
            // Always reports true.
            return true;
        }

        public override void Draw(Graphics graphics, BaseInterval interval = null)
        {
            List<Point> list = new List<Point>();
            double angle = angles.Start;
            double endAngle = angles.End;
            // Ten equal angle steps lie between the exact end points; a zero sweep gives only
            // start and end.
            double step = (endAngle - angle) / 10.0;
            if (angle <= endAngle)
            {
                list.Add(Start());
                while (angle < endAngle)
                {
                    angle += step;
                    list.Add((Point)circle.PointOnAngle(angle));
                }
                list.Add(End());
            }
            else
            {
                list.Add(End());
                while (angle > endAngle)
                {
                    angle -= step;
                    list.Add((Point)circle.PointOnAngle(angle));
                }
                list.Add(Start());
            }
            Polyline polyline = new Polyline();
            foreach (Point item in list)
            {
                polyline.Add(item.X, item.Y);
            }
            graphics.Polyline(polyline);
        }

        public override CurveSpan Build(PlaneProjector projector)
        {
            Point3D center = projector.ToWorldPoint(Center);
            Point3D start = projector.ToWorldPoint(Start());
            Axis axis = projector.CreateAxis(new Line2D(Center, new Vector2D(1.0, 0.0)));
            // The radius is measured in 3D after mapping. The curve gets the projector's normal
            // and the direction of the sketch's +X line through the center, and it spans the
            // cached angles.
            CircleCurve curve = new CircleCurve(center.Distance(start), center, new Direction(projector.Normal), new Direction(axis.Direction));
            return new CurveSpan(curve, angles);
        }

        public override Segment Clone()
        {
            // A clone keeps only the frame: angles and bounds are recomputed, while span and the
            // degenerate flag start again at their defaults.
            return new Arc(circle);
        }

        public override Point[] GetPoints()
        {
            return new Point[3]
            {
                Start(),
                End(),
                Center
            };
        }

        public override SnapPoint SampleAt(double angle)
        {
            // Angles outside the cached interval give null.
            if (angle <= angles.End && angle >= angles.Start)
            {
                // The parameter scales angle − span.Start by the arc length per unit of span.
                double parameter = Length() / (span.End - span.Start) * (angle - span.Start);
                Vector2D position = circle.PointOnAngle(angle);
                return new SnapPoint(parameter, position, Type(), angle, double.NaN);
            }
            return null;
        }

        /// <summary>
        /// Maps a span parameter linearly to an angle offset from angles.Start.
        /// </summary>
        public override SnapPoint SampleTangent(double parameter)
        {
            // A null span or a NaN parameter gives null.
            if (span != null && !double.IsNaN(parameter))
            {
                if (span.Start <= parameter || span.End >= parameter)
                {
                    // Example: angles (0, π), span (0, 10) and parameter 5 give π/2, which is then
                    // sampled by SampleAt.
                    double angle = angles.Start + (angles.End - angles.Start) / (span.End - span.Start) * (parameter - span.Start);
                    return SampleAt(angle);
                }
                return null;
            }
            return null;
        }

        public override Outline CreateOutline(Document document, Page page, Node startNode, out Node nextNode, out Node firstNode, Node endNode = null)
        {
            Node first = startNode;
            Node last = endNode;
            Node middle = null;
            // When reversed, the node given as startNode sits at the arc's End and endNode sits at
            // its Start.
            if (Reversed())
            {
                first = endNode;
                last = startNode;
            }
            if (first == null)
            {
                // Missing end nodes are created as free nodes at the arc's end points and placed
                // on the page.
                first = new FreeNode(document, Start().X, Start().Y);
                first.Page = page;
                first.Regenerate(false);
            }
            if (last == null)
            {
                last = new FreeNode(document, End().X, End().Y);
                last.Page = page;
                last.Regenerate(false);
            }
            // The mid angle lies inside the interval, so SampleAt gives the point that the outline
            // passes through.
            double middleAngle = angles.Start + (angles.End - angles.Start) / 2.0;
            SnapPoint snapPoint = SampleAt(middleAngle);
            if (snapPoint != null)
            {
                middle = new FreeNode(document, snapPoint.Position.X, snapPoint.Position.Y);
                middle.Regenerate(false);
            }
            ThreePointArcOutline threePointArcOutline = null;
            if (first != null && last != null && middle != null)
            {
                threePointArcOutline = new ThreePointArcOutline(document, first, middle, last);
            }
            threePointArcOutline.Page = page;
            threePointArcOutline.Regenerate(false);
            // nextNode is always the node in the endNode slot and firstNode the one in the
            // startNode slot, whatever their order on the arc, so a following segment can take
            // nextNode as its startNode.
            if (Reversed())
            {
                nextNode = first;
            }
            else
            {
                nextNode = last;
            }
            firstNode = Reversed() ? last : first;
            return threePointArcOutline;
        }

        /// <summary>
        /// Same as the other overload, but the positions made here go through frame.ToWorld, while
        /// given nodes are used as they are.
        /// </summary>
        public override Outline CreateOutline(Document document, Page page, Node startNode, Frame2D frame, out Node nextNode, out Node firstNode, Node endNode = null)
        {
            Node first = startNode;
            Node last = endNode;
            Node middle = null;
            if (Reversed())
            {
                first = endNode;
                last = startNode;
            }
            if (first == null)
            {
                Point startPoint = frame.ToWorld(Start());
                first = new FreeNode(document, startPoint.X, startPoint.Y);
                first.Page = page;
                first.Regenerate(false);
            }
            if (last == null)
            {
                Point endPoint = frame.ToWorld(End());
                last = new FreeNode(document, endPoint.X, endPoint.Y);
                last.Page = page;
                last.Regenerate(false);
            }
            double middleAngle = angles.Start + (angles.End - angles.Start) / 2.0;
            SnapPoint snapPoint = SampleAt(middleAngle);
            if (snapPoint != null)
            {
                Point middlePoint = frame.ToWorld((Point)snapPoint.Position);
                middle = new FreeNode(document, middlePoint.X, middlePoint.Y);
                middle.Regenerate(false);
            }
            ThreePointArcOutline threePointArcOutline = null;
            if (first != null && last != null && middle != null)
            {
                threePointArcOutline = new ThreePointArcOutline(document, first, middle, last);
            }
            threePointArcOutline.Page = page;
            threePointArcOutline.Regenerate(false);
            if (Reversed())
            {
                nextNode = first;
            }
            else
            {
                nextNode = last;
            }
            firstNode = Reversed() ? last : first;
            return threePointArcOutline;
        }
    }
}

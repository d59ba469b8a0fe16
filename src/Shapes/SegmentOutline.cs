/*
 * Represents a straight 2D segment stored as a Segment2. Each constructor calls IsLinear, which
 * computes the bounding box once, and Bounds serves it. A parameter interval set through Span is
 * mapped linearly onto the length by Draw and SampleTangent. The inverted flag, written through
 * Visible and read through IsDegenerate, makes Draw measure partial pieces from the End point.
 * Build lifts the segment into a 3D line curve via a PlaneProjector, and both CreateOutline
 * overloads add a ConstructionOutline between two nodes, using Reversed() to decide which node
 * sits at which end.
 */
using GeometryTools;
namespace Shapes
{
    using TFlex;
    using TFlex.Model.Model2D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model;
    using Geometry2;
    using Point = TFlex.Drawing.Point;
    using Rectangle = TFlex.Drawing.Rectangle;

    public class SegmentOutline : Segment
    {
        private Segment2 line;

        /// <summary>
        /// Filled by IsLinear and recomputed only when IsLinear runs again.
        /// </summary>
        private Rectangle bounds;

        /// <summary>
        /// Parameter interval mapped onto the segment's length. It stays null until Span(value) is
        /// called, and SampleTangent returns null until then.
        /// </summary>
        private BaseInterval span;

        /// <summary>
        /// Set by Visible and returned by IsDegenerate. When true, Draw measures partial pieces
        /// from the End point.
        /// </summary>
        private bool inverted;

#region Properties

        public override Point Start()
        {
            return this.line.Start();
        }

        public override void Start(Point value)
        {
            line.Start(value);
        }

        public override Point End()
        {
            return this.line.End();
        }

        public override void End(Point value)
        {
            line.End(value);
        }

        public override Rectangle Bounds() => this.bounds;

        public override BaseInterval Span() => this.span;

        public override void Span(BaseInterval value) => this.span = value;

        /// <summary>
        /// Always Wireframe, so SplitIntoChains never calls Visible on a line.
        /// </summary>
        public override ViewMode Type() => ViewMode.Wireframe;

        public override double Length() => GeometryMath.DistanceTo(this.line.Start(), this.line.End());

        public override bool IsDegenerate()
        {
            return this.inverted;
        }

        public override void Visible(bool value)
        {
            this.inverted = value;
        }
#endregion

#region Constructors
        public SegmentOutline(Segment2 line)
        {
            this.line = line;
            // The return value is ignored; the call only fills bounds.
            this.IsLinear();
        }

        public SegmentOutline(Vector2D point1, Vector2D point2)
        {
            this.line = new Segment2((Point)point1, (Point)point2);
            this.IsLinear();
        }
#endregion

        public override Segment.CurveSpan Build(PlaneProjector projector)
        {
            TFlex.Model.Model3D.Geometry.Point3D start;
            // The curve is parameterized by world distance: the axis starts at the projected Start
            // and points toward the projected End, and the interval runs from 0 to their distance.
            start = projector.ToWorldPoint(line.Start());

            TFlex.Model.Model3D.Geometry.Point3D end;
            end = projector.ToWorldPoint(line.End());

            double num;
            num = start.Distance(end);

            TFlex.Model.Model3D.Geometry.Axis axis;
            axis = new TFlex.Model.Model3D.Geometry.Axis(start, ((TFlex.Model.Model3D.Geometry.BaseDirection)(end - start)).NormalizedVector());

            TFlex.Model.Model3D.Geometry.Curve curve;
            curve = new LineCurve(axis, new TFlex.Model.Model3D.Geometry.Interval(0.0, num));

            return new CurveSpan(curve, new TFlex.Model.Model3D.Geometry.Interval(0.0, num));
        }

        public override void Draw(TFlex.Drawing.Graphics graphics, BaseInterval interval = null)
        {
            Point start = this.line.Start();
            Point end = this.line.End();
            // Without an interval the whole segment is drawn.
            if (interval != null)
            {
                double num;
                // num is the piece length and num2 its offset, both scaled by length divided by
                // span width. Example: length 10, span [0, 2] and interval [0.5, 1.5] give num = 5
                // and num2 = 2.5. The piece then runs from 2.5 to 7.5 along the line, measured
                // from Start, or from End when the flag is set.
                num = this.Length() / (this.span.End - this.span.Start) * (interval.End - interval.Start);
                double num2;
                num2 = this.Length() / (this.span.End - this.span.Start) * (interval.Start - this.span.Start);
                // When the flag is set the offset is measured back from the end point, and the
                // piece is then laid back toward the start point from there.
                if (this.inverted)
                {
                    start = (Point)((Vector2D)this.line.End() - this.line.UnitDirection() * num2);
                    end = start + this.line.UnitDirection() * -num;
                }
                else
                {
                    start = this.line.Start() + this.line.UnitDirection() * num2;
                    end = start + this.line.UnitDirection() * num;
                }
            }

            graphics.Line(start, end);
        }

        public override SnapPoint SampleAt(double distance)
        {
            // Distances up to the length, inclusive, yield a point; anything beyond it gives null.
            if (distance <= this.Length())
            {
                double dx;
                dx = this.line.End().X - this.line.Start().X;
                double dy;
                dy = this.line.End().Y - this.line.Start().Y;
                Vector2D direction;
                direction = new Vector2D(dx, dy).Normalized();
                Point point;
                point = this.line.Start() + direction * distance;
                // The start parameter is passed as NaN, so the SnapPoint keeps StartParameter at 0
                // and gets the distance as both Parameter and EndParameter.
                return new SnapPoint(distance, (Vector2D)point, this.Type(), double.NaN, distance);
            }

            return null;
        }

        public override SnapPoint SampleTangent(double param)
        {
            // Needs a span and a non-NaN parameter inside it, ends included; otherwise the result
            // is null.
            if (this.span != null && !double.IsNaN(param))
            { 
                if (this.span.Start <= param && this.span.End >= param)
                {
                    double num;
                    // Maps the parameter linearly onto distance: length 10, span [2, 4] and param
                    // 3 give 5.
                    num = this.Length() / (this.span.End - this.span.Start) * (param - this.span.Start);
                    return this.SampleAt(num);
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Always returns true. Its work is storing the bounding box from the minimum and maximum
        /// endpoint coordinates.
        /// </summary>
        public override bool IsLinear()
        {
            double x;
            if (this.line.Start().X <= this.line.End().X)
            { 
                x = this.line.Start().X;
            }
            else 
            {
                x = this.line.End().X;
            }
            double val;
            if (this.line.Start().X >= this.line.End().X)
            { 
                val = this.line.Start().X; 
            }
            else 
            {
                val = this.line.End().X;
            }
            double x2;
            if (this.line.Start().Y <= this.line.End().Y)
            { 
                x2 = this.line.Start().Y;
            }
            else 
            {
                x2 = this.line.End().Y;
            }
            double val2;
            if (this.line.Start().Y >= this.line.End().Y)
            {
                val2 = this.line.Start().Y;
            }
            else 
            { 
                val2 = this.line.End().Y;
            }
            Point pt;
            pt = new Point(x, val2);
            Point pt3;
            pt3 = new Point(val, x2);
            // The corners are (minX, maxY) and (maxX, minY), so (3, 1)-(0, 5) gives corners (0, 5)
            // and (3, 1).
            this.bounds = new Rectangle(pt, pt3);
            return true;
        }

        public override Segment Clone()
        {
            return new SegmentOutline(this.line);
        }
        public override Point[] GetPoints()
        {
            return new Point[2] { this.line.Start(), this.line.End() };
        }
        public override Outline CreateOutline(TFlex.Model.Document curDocument, TFlex.Model.Page page, Node startNode, out TFlex.Model.Model2D.Node nextNode, out TFlex.Model.Model2D.Node firstNode, Node endNode = null)
        {
            Node node = startNode;
            Node node2 = endNode;
            // When the segment is reversed the roles swap, placing endNode at Start and startNode
            // at End.
            if (Reversed())
            {
                Node node3;
                node3 = endNode;
                Node node4;
                node4 = startNode;
                node = node3;
                node2 = node4;
            }
            // A missing node is created as a FreeNode at the matching endpoint on the given page.
            if (node == null)
            {
                Point pt;
                pt = Start();
                FreeNode freeNode;
                freeNode = new FreeNode(curDocument, pt.X, pt.Y);
                freeNode.Page = page;
                freeNode.Regenerate(false);
                node = freeNode;
            }
            if (node2 == null)
            {
                Point point;
                point = End();
                FreeNode freeNode2;
                freeNode2 = new FreeNode(curDocument, point.X, point.Y);
                freeNode2.Page = page;
                freeNode2.Regenerate(false);
                node2 = freeNode2;
            }
            ConstructionOutline constructionOutline;
            constructionOutline = new ConstructionOutline(curDocument, node, node2);
            constructionOutline.Page = page;
            constructionOutline.Regenerate(false);
            // nextNode is the node at the traversal end and firstNode the one at the traversal
            // start. A caller can pass nextNode as the next segment's startNode so both outlines
            // share the joint.
            if (Reversed())
            {
                nextNode = node;
            }
            else
            {
                nextNode = node2;
            }
            firstNode = Reversed() ? node2 : node;
            return constructionOutline;
        }

        public override Outline CreateOutline(TFlex.Model.Document document, TFlex.Model.Page page, Node startNode, Frame2D frame, out TFlex.Model.Model2D.Node nextNode, out Node firstNode, Node endNode = null)
        {
            Node node = startNode;
            Node node2 = endNode;
            if (Reversed())
            {
                Node node3;
                node3 = endNode;
                Node node4;
                node4 = startNode;
                node = node3;
                node2 = node4;
            }
            // Works like the overload without a frame, except new nodes are placed at
            // frame.ToWorld of the endpoints. Nodes passed in are used unchanged.
            if (node == null)
            {
                Point point;
                point = frame.ToWorld(Start());
                FreeNode freeNode;
                freeNode = new FreeNode(document, point.X, point.Y);
                freeNode.Page = page;
                freeNode.Regenerate(false);
                node = freeNode;
            }
            if (node2 == null)
            {
                Point point2;
                point2 = frame.ToWorld(End());
                FreeNode freeNode2;
                freeNode2 = new FreeNode(document, point2.X, point2.Y);
                freeNode2.Page = page;
                freeNode2.Regenerate(false);
                node2 = freeNode2;
            }
            ConstructionOutline constructionOutline;
            constructionOutline = new ConstructionOutline(document, node, node2);
            constructionOutline.Page = page;
            constructionOutline.Regenerate(false);
            if (Reversed())
            {
                nextNode = node;
            }
            else
            {
                nextNode = node2;
            }
            // For a reversed segment the traversal starts at End, so firstNode is the node placed
            // there.
            firstNode = Reversed() ? node2 : node;
            return constructionOutline;
        }
    }
}

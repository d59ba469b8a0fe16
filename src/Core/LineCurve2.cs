/*
 * Models an unbounded straight line as an Axis2D holding a start point and a direction. Parameters
 * map to points and back through the axis's PointAt and Offset, and Snap uses the axis projection.
 * The document builders place free nodes at chosen parameters: 0 and 1 for the infinite
 * construction, and the interval ends for a bounded outline. The explicit CurveGeometry members
 * forward to these methods.
 */
using System;

using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;
using Geometry;

namespace Core
{
    public class LineCurve2 : CurveGeometry
    {
        /// <summary>
        /// Start and Direction read and write the origin and direction of this axis.
        /// </summary>
        private Axis2D v_Axis;

        public Point2D Start
        {
            get
            {
                return v_Axis.Origin;
            }
            set
            {
                v_Axis.Origin = value;
            }
        }

        public Vector2D Direction
        {
            get
            {
                return v_Axis.Direction;
            }
            set
            {
                v_Axis.Direction = value;
            }
        }

        public CurveKind Kind
        {
            get
            {
                return CurveKind.Line;
            }
        }

        public LineCurve2(Point2D startPoint, Vector2D direction)
        {
            Axis2D axis = default(Axis2D);
            axis.Origin = startPoint;
            axis.Direction = direction;
            v_Axis = axis;
        }

        /// <summary>
        /// The nodes at parameters 0 and 1 define the line, and each is regenerated before the line
        /// is set through them.
        /// </summary>
        public Construction BuildConstruction(Document document, Page page = null)
        {
            LineConstruction newLine = new LineConstruction(document);
            Point2D p1 = PointAt(0);
            Point2D p2 = PointAt(1);
            FreeNode fnode1 = new FreeNode(document, p1.X, p1.Y);
            FreeNode fnode2 = new FreeNode(document, p2.X, p2.Y);
            fnode1.Regenerate(false);
            fnode2.Regenerate(false);
            newLine.SetThroughNodes(fnode1, fnode2);
            if (page != null)
            {
                fnode1.Page = page;
                fnode2.Page = page;
                newLine.Page = page;
            }
            return newLine;
        }

        /// <summary>
        /// There is no full-curve case: the outline always runs from the node at param.Start to the
        /// node at param.End.
        /// </summary>
        public Outline BuildOutline(BaseInterval param, Document document, Page page = null)
        {
            Point2D p1 = PointAt(param.Start);
            Point2D p2 = PointAt(param.End);
            FreeNode fnode1 = new FreeNode(document, p1.X, p1.Y);
            FreeNode fnode2 = new FreeNode(document, p2.X, p2.Y);
            ConstructionOutline geometry = new ConstructionOutline(document, fnode1, fnode2);
            if (page != null)
            {
                geometry.Page = page;
                fnode1.Page = page;
                fnode2.Page = page;
            }
            return geometry;
        }

        public Point2D PointAt(double param)
        {
            return v_Axis.PointAt(param);
        }

        public double ParameterOf(Point2D point)
        {
            return v_Axis.Offset(point);
        }

        /// <summary>
        /// Measured as the straight-line distance between the points at the two interval ends.
        /// </summary>
        public double Length(BaseInterval interval)
        {
            Point2D p1 = this.PointAt(interval.Start);
            Point2D p2 = this.PointAt(interval.End);
            Vector2D v = p2 - p1;
            return v.Length;
        }

        public void Move(double deltaX, double deltaY)
        {
            Start = new Point2D(Start.X + deltaX, Start.Y + deltaY);
        }

        /// <summary>
        /// Checks only collinearity. The cosine between Start→point and Direction, rounded to 5
        /// decimals, must be within Tolerances.fstna of ±1, so points on either side of Start pass.
        /// </summary>
        public bool Contains(Point2D point)
        {
            double cos = (point - Start).Normalized() * Direction.Normalized();
            return 1 - Math.Abs(Math.Round(cos, 5)) <= Tolerances.fstna;
        }
 
        public CurveGeometry Clone()
        {
            return new LineCurve2(this.Start, this.Direction);
        }

        public Point2D Snap(Point2D point)
        {
            return v_Axis.Project(point);
        }

        CurveKind CurveGeometry.Kind() => Kind;
        /// <summary>
        /// DistanceTo returns the axis offset parameter of the point.
        /// </summary>
        double CurveGeometry.DistanceTo(Point2D point) => ParameterOf(point);
        double CurveGeometry.Measure(BaseInterval interval) => Length(interval);
        void CurveGeometry.SetRange(double deltaX, double deltaY) => Move(deltaX, deltaY);
        Point2D CurveGeometry.Project(Point2D point) => Snap(point);
        CurveGeometry CurveGeometry.Copy() => Clone();
    }
}

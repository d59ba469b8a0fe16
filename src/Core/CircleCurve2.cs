/*
 * Models a circle from a center, a radius and a placement axis whose direction fixes where angle 0
 * lies. PointAt and AngleOf convert between angles and points, and Snap and the partial-arc
 * outline are built on that pair. BuildConstruction and BuildOutline turn the circle into document
 * objects by creating free nodes and putting both the nodes and the result on the page when one is
 * given. The explicit CurveGeometry members at the end forward to the public methods under the
 * interface's names.
 */
using System;

using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;
using Geometry;

namespace Core
{
    /// <summary>
    /// A circle whose parameter is the angle in radians measured from the placement direction
    /// (the positive X axis by default). PointAt(0) is the point at center plus radius along it.
    /// </summary>
    public class CircleCurve2 : CurveGeometry
    {
        private Point2D v_Center;

        public Point2D Center
        {
            get
            {
                return v_Center;
            }
            set
            {
                v_Center = value;
            }
        }

        /// <summary>
        /// Only the Direction of this axis is read, by PointAt and AngleOf; the circle's position
        /// comes from Center alone.
        /// </summary>
        private Axis2D v_Placement;

        public Axis2D Placement
        {
            get
            {
                return v_Placement;
            }
            set
            {
                v_Placement = value;
            }
        }

        private double v_Radius;

        public double Radius
        {
            get
            {
                return v_Radius;
            }
            set
            {
                v_Radius = value;
            }
        }

        public CurveKind Kind
        {
            get
            {
                return CurveKind.Circle;
            }
        }

        public CircleCurve2(Point2D center, double radius)
            : this(center, radius, new Axis2D(center, new Vector2D(1, 0)))
        {
        }

        public CircleCurve2(Point2D center, double radius, Axis2D placement)
        {
            v_Center = center;
            v_Radius = radius;
            v_Placement = placement;
        }

        /// <summary>
        /// Accepts a point whose distance from the center is within 0.0001 of the radius, bounds
        /// included: with radius 5, distances from 4.9999 to 5.0001 pass.
        /// </summary>
        public bool Contains(Point2D point)
        {
            double pointRadius = (point - Center).Length;
            double additionalTol = 0.0001;
            double maxRadius = Radius+ additionalTol;
            double minRadius = Radius - additionalTol;
            return ((pointRadius >= minRadius) && (pointRadius <= maxRadius));
        }

        public Construction BuildConstruction(Document document, Page page = null)
        {
            var fnode = new FreeNode(document, v_Center.X, v_Center.Y);
            var construction = new CircleConstruction(document);
            if (page != null)
            {
                fnode.Page = page;
                construction.Page = page;
            }
            construction.SetCenterAndRadius(fnode, v_Radius);
            return construction;
        }

        /// <summary>
        /// A null interval, a periodic ParameterRange or a span within 1e-5 of 2π gives a whole
        /// CircleOutline. Any other span gives an arc through the points at its start, middle and
        /// end parameters.
        /// </summary>
        public Outline BuildOutline(BaseInterval param, Document document, Page page = null)
        {
            if (param == null || ((param is ParameterRange) && ((param as ParameterRange).IsPeriodical == true)) ||
            (Math.Abs(param.End - param.Start - (2 * Math.PI)) <= 1.0e-5))
            {
                Point2D p = Center;
                var fnode = new FreeNode(document, p.X, p.Y);
                var geometry = new CircleOutline(document, fnode, Radius);
 
                if (page != null)
                {
                    geometry.Page = page;
                    fnode.Page = page;
                }
                return geometry;
            }
            else
            {
                Point2D p1 = PointAt(param.Start);
                Point2D p2 = PointAt(param.End);
                // The middle parameter fixes which way the arc bows. For Start 0 and End π/2 it is
                // π/4, and its node is passed second, so the arc runs start, middle, end.
                Point2D p3 = PointAt(param.Start + ((param.End - param.Start) / 2));
                var fnode1 = new FreeNode(document, p1.X, p1.Y);
                var fnode2 = new FreeNode(document, p2.X, p2.Y);
                var fnode3 = new FreeNode(document, p3.X, p3.Y);
                var geometry = new ThreePointArcOutline(document, fnode1, fnode3, fnode2);
                if (page != null)
                {
                    geometry.Page = page;
                    fnode1.Page = page;
                    fnode2.Page = page;
                    fnode3.Page = page;
                }
                return geometry;
            }
        }

        /// <summary>
        /// Takes cos·R along the unit placement direction and sin·R along its perpendicular, then
        /// adds the center. With center (1,1), radius 2 and the default placement, PointAt(0) is
        /// (3,1).
        /// </summary>
        public Point2D PointAt(double param)
        {
            double x = Math.Cos(param) * Radius;
            double y = Math.Sin(param) * Radius;
            Vector2D vX = v_Placement.Direction.Normalized();
            return Center + vX * x + vX.Perpendicular() * y;
        }

        /// <summary>
        /// The acos of the dot product with the unit placement direction gives an angle from 0 to
        /// π. A negative component along the perpendicular turns this into 2π minus that angle. The
        /// component is rounded to 5 decimals first, so a point a hair below the axis reads as
        /// about 0, not about 2π.
        /// </summary>
        public double AngleOf(Point2D point)
        {
            Vector2D vPoint = point - Center;
            double parameter;
            Vector2D vY = v_Placement.Direction.Perpendicular().Normalized();
            double cosPointByX = v_Placement.Direction.Normalized() * vPoint.Normalized();
            double vCosVecY = Math.Round(vY * vPoint.Normalized(), 5);
            parameter = Math.Acos(cosPointByX);
            if (vCosVecY < 0)
            {
                parameter = (2 * Math.PI) - parameter;
            }
            return parameter;
        }

        /// <summary>
        /// Works out to Radius·(End − Start). Radius 2 over 0..π gives 2π ≈ 6.283.
        /// </summary>
        public double ArcLength(BaseInterval interval)
        {
            ParameterRange param = new ParameterRange(interval);
            double amplitude = (2 * Math.PI) * Radius;
            double tension = (param.End - param.Start) / (2 * Math.PI);
            return amplitude * tension;
        }

        public void Move(double deltaX, double deltaY)
        {
            Center = new Point2D(Center.X + deltaX, Center.Y + deltaY);
        }

        public CurveGeometry Clone()
        {
            return new CircleCurve2(Center, v_Radius, v_Placement);
        }

        /// <summary>
        /// Returns the circle point at the same angle as the given point, which lies on the ray
        /// from the center through it.
        /// </summary>
        public Point2D Snap(Point2D point)
        {
            return PointAt(AngleOf(point));
        }

        CurveKind CurveGeometry.Kind() => Kind;
        /// <summary>
        /// DistanceTo answers with the angle parameter from AngleOf, not with a length, and
        /// SetRange translates the circle.
        /// </summary>
        double CurveGeometry.DistanceTo(Point2D point) => AngleOf(point);
        double CurveGeometry.Measure(BaseInterval interval) => ArcLength(interval);
        void CurveGeometry.SetRange(double deltaX, double deltaY) => Move(deltaX, deltaY);
        Point2D CurveGeometry.Project(Point2D point) => Snap(point);
        CurveGeometry CurveGeometry.Copy() => Clone();
    }
}

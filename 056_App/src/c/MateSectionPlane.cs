using System;
using System.Collections.Generic;
using System.Linq;
using C;
using Geometry;
using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// A plane with its own 2D coordinates (056's obfuscated class, written from its callers): X along the plane's X
    /// axis, Y along Normal x XAxis, both in model units from the origin. Mates and decorations use it to go from plane
    /// coordinates to model points and back, and to find where axes cross the plane.
    /// </summary>
    public class MateSectionPlane : Plane
    {
        public MateSectionPlane(BasePlane plane) : base(plane)
        {
        }

        /// <summary>The plane's Y direction, Normal x XAxis, of unit length.</summary>
        public Direction YAxis => Normal.CrossProduct(XAxis).NormalizedVector();

        /// <summary>The model point at the plane coordinates.</summary>
        public Point3D ToGlobal(Point2D point)
        {
            Direction x = XAxis.NormalizedVector();
            return new Point3D(Origin) + x * point.X + YAxis * point.Y;
        }

        /// <summary>
        /// The plane coordinates of the point; a point off the plane is dropped onto it along the normal first, so
        /// the flag (the callers always ask for the projection) changes nothing.
        /// </summary>
        public Point2D ToLocal(BasePoint3D point, bool project)
        {
            Direction offset = PointProjection(point) - Origin;
            return new Point2D(offset * XAxis.NormalizedVector(), offset * YAxis);
        }

        /// <summary>
        /// Where the axis crosses the plane, keeping the crossings whose parameter on the axis lies in the range
        /// (all of them when the range is null); the second interval is not used.
        /// </summary>
        public CurvePointCollection IntersectAxis(Axis2 axis, BaseInterval range, BaseInterval other)
        {
            IEnumerable<CurvePoint> points = axis.IntersectPlane(this);
            if (range != null)
            {
                double low = Math.Min(range.Start, range.End);
                double high = Math.Max(range.Start, range.End);
                points = points.Where(p => p.Parameter >= low - 1e-9 && p.Parameter <= high + 1e-9);
            }
            return new CurvePointCollection(points, axis);
        }

        /// <summary>The point where the line through the point along the direction meets the plane; null when parallel.</summary>
        public Point3D A(BasePoint3D point, BaseDirection along) => LineIntersection(new Axis(point, along));

        /// <summary>The angle of the direction in the plane, from the X axis towards the Y axis, in radians.</summary>
        public double a(BaseDirection direction) => Math.Atan2(direction * YAxis, direction * XAxis.NormalizedVector());

        public Point3D A(Point2D point) => ToGlobal(point);

        public Point2D A(BasePoint3D point, bool project) => ToLocal(point, project);

        public CurvePointCollection A(Axis2 axis, BaseInterval range, BaseInterval other) => IntersectAxis(axis, range, other);

        public BaseDirection b() => YAxis;
    }
}

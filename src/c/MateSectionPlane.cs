using System;
using System.Collections.Generic;
using System.Linq;
using C;
using Geometry;
using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// A plane with its own 2D coordinates: 032's <see cref="Shapes.PageCache"/>, a local system
    /// of the plane (X along the plane's X axis, Y along Normal x XAxis), under the names 056's callers use. Only the
    /// crossings with 056's own axis type (C.Axis2) are worked out here.
    /// </summary>
    public class MateSectionPlane : Shapes.PageCache
    {
        public MateSectionPlane(BasePlane plane) : base(plane)
        {
        }

        /// <summary>The model point at the plane coordinates.</summary>
        public Point3D ToGlobal(Point2D point) => ToPoint3D(point);

        /// <summary>The plane coordinates of the point, dropped onto the plane along the normal (rounded to five decimals when round is set).</summary>
        public Point2D ToLocal(BasePoint3D point, bool round) => ConvertPoint(point, round);

        /// <summary>
        /// Where the axis crosses the plane, keeping the crossings whose plane Y coordinate (along Normal x XAxis from
        /// Origin, as 032's ProjectAxisWithRanges bounds it) lies in the range (all of them when the range is null); the
        /// second interval is not used. As there, each crossing carries this plane's frame (first axis its normal, second
        /// its X axis, third the axis's own direction), so the crossing's plane is this plane.
        /// </summary>
        public CurvePointCollection IntersectAxis(Axis2 axis, BaseInterval range, BaseInterval other)
        {
            IEnumerable<CurvePoint> points = axis.IntersectPlane(this).Select(p => new CurvePoint(p.Point, Normal, XAxis, p.FirstAxis.Direction) { Parameter = p.Parameter });
            if (range != null)
            {
                double low = Math.Min(range.Start, range.End);
                double high = Math.Max(range.Start, range.End);
                points = points.Where(p => ConvertPoint(p.Point, true).Y >= low - 1e-9 && ConvertPoint(p.Point, true).Y <= high + 1e-9);
            }
            return new CurvePointCollection(points, axis);
        }

        /// <summary>The axis over its parameter range as a curve in the plane's coordinates (model lengths divided by the scale).</summary>
        public Curve2D ProjectAxis(Axis2 axis, double scale) => ToSketchCurveFromSegment(new Core.CurveRange(axis.Curve, axis.Interval), scale);

#pragma warning disable CS0618 // PageCache.ToPoint is marked obsolete in 032; it is the projection the callers mean.
        /// <summary>The point dropped onto the plane along the direction (along the normal when the direction lies in the plane).</summary>
        public Point3D A(BasePoint3D point, BaseDirection along) => ToPoint(point, along);
#pragma warning restore CS0618

        /// <summary>The angle of the direction in the plane, from the X axis towards the Y axis, in degrees [0, 360).</summary>
        public double a(BaseDirection direction) => GetAngle(direction);

        public Point3D A(Point2D point) => ToPoint3D(point);

        public Point2D A(BasePoint3D point, bool round) => ConvertPoint(point, round);

        public CurvePointCollection A(Axis2 axis, BaseInterval range, BaseInterval other) => IntersectAxis(axis, range, other);

        /// <summary>The plane's Y direction, Normal x XAxis, of unit length.</summary>
        public BaseDirection b() => Direction();
    }
}

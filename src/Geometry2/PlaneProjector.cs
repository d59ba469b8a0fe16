/*
 * Maps between a 3D plane and 2D drawing coordinates. A PlaneProjector is a Plane plus an in-plane
 * Y direction (Normal × XAxis unless FromPointAndAxes replaces it) and a scale: ToWorldPoint sends
 * (x, y) to Origin + XAxis·x·scale + YDirection·y·scale, and ToPlanePoint and ProjectPoint go back
 * by projecting onto the plane and then onto both axes. ConvertFromGeometry builds 3D curve ranges
 * from 2D lines, arcs and ellipses with the scale set to 1. ConvertToGeometry turns 3D ranges into
 * 2D curves, sampling splines and tilted circles and ellipses into polylines. Drawing lengths are
 * multiplied by factor going to 3D and divided by it coming back.
 */
using Geometry;
using Core;

using System;
using System.Collections.Generic;
using System.Linq;

using TFlex.Drawing;
using TFlex.Model.Model3D.Geometry;

using a;
using GeometryTools;

namespace Geometry2
{
    public class PlaneProjector : Plane
    {
        /// <summary>
        /// Members start at 1, so default(PointRole), which is 0, matches none of them.
        /// </summary>
        public enum PointRole
        {
            First = 1,
            Second,
            Third
        }

        /// <summary>
        /// Scale is exposed as a getter and setter method pair over the scale field; ToWorldPoint,
        /// CreateAxis and ToPlanePoint read it, while ProjectPoint does not.
        /// </summary>
        public double Scale() => scale;
        public void Scale(double value) => scale = value;

        /// <summary>
        /// Second in-plane axis, used with base.XAxis by every conversion in this class.
        /// </summary>
        public BaseDirection YDirection() => yDirection;

        /// <summary>
        /// Set in the constructor to Normal × XAxis; FromPointAndAxes overwrites it afterwards
        /// through an object initializer.
        /// </summary>
        private BaseDirection yDirection = null;
        /// <summary>
        /// World length per drawing unit: with the default 0.001, a 2D coordinate of 1000 maps to 1
        /// world unit along an axis of unit length.
        /// </summary>
        private double scale = 0.001;

        public PlaneProjector(BasePlane plane)
            : base(plane)
        {
            // Normal × XAxis completes a right-handed frame (XAxis, YDirection, Normal): for XAxis
            // (1,0,0) and Normal (0,0,1) the cross product gives (0,1,0).
            yDirection =
                (BaseDirection)base.Normal.CrossProduct
                (
                    base.XAxis
                );
        }

        /// <summary>
        /// Starts from a copy of Origin and adds each coordinate along its axis, times scale.
        /// Example with scale 0.001: the point (250, -100) becomes Origin + 0.25·XAxis −
        /// 0.1·YDirection.
        /// </summary>
        public Point3D ToWorldPoint(TFlex.Drawing.Point point) =>
            new Point3D
            (
                base.Origin
            ) +
            (BaseDirection)
            (
                base.XAxis * point.X
            ) *
            scale +
            (BaseDirection)
            (
                this.YDirection() * point.Y
            ) *
            scale;

        /// <summary>
        /// Wraps the coordinates in a Point2D and converts it to a TFlex.Drawing.Point, so the
        /// point overload does the mapping.
        /// </summary>
        public Point3D ToWorldPoint(double x, double y) =>
            this.ToWorldPoint
            (
                (TFlex.Drawing.Point)new Point2D
                (
                    x,
                    y
                )
            );

        /// <summary>
        /// Builds a 3D axis from a 2D line. The line's origin is mapped as a point, and its
        /// direction is mapped as a vector.
        /// </summary>
        public Axis CreateAxis(
            Line2D line
        )
        {
            Point3D point = this.ToWorldPoint(line.Origin);

            // Starting from the world zero instead of Origin keeps the plane's position out of the
            // direction. Scale only shortens the vector, and the normalizing below removes it
            // again. For direction (1,1) with unit, perpendicular axes the result is (XAxis +
            // YDirection)/√2.
            Point3D ptPlane = new Point3D(
                0d,
                0d,
                0d)

                +

            (BaseDirection)
            (
                base.XAxis * line.Direction.X
            ) *
            scale
            +
            (BaseDirection)
            (
                this.YDirection() * line.Direction.Y
            ) *
            scale;

            var dir = new Direction
            (
                ptPlane.X,
                ptPlane.Y,
                ptPlane.Z
            );

            return new Axis
            (
                point,
                (BaseDirection)dir.NormalizedVector()
            );
        }

        /// <summary>
        /// Undoes ToWorldPoint's mapping. The point is dropped onto the plane, then onto the X and
        /// Y axes through Origin. Each distance from Origin gives the size of a coordinate, the dot
        /// product with that axis gives its sign, and both coordinates are then divided by the
        /// current scale.
        /// </summary>
        public Point2D ToPlanePoint(Point3D point)
        {
            Point2D tf = new Point2D();

            Point3D ptProj =
            base.PointProjection
            (
                (BasePoint3D)point
            );

            Axis axisX =
            new Axis
            (
                new Point3D
                    (
                        base.Origin
                    ),
                base.XAxis
            );

            Axis axisY =
            new Axis
            (
                new Point3D
                    (
                        base.Origin
                    ),
                this.YDirection()
            );

            Point3D ptOnXAxis =
            axisX.PointProjection
            (
                (BasePoint3D)ptProj
            );

            Point3D ptOnYAxis =
            axisY.PointProjection
            (
                (BasePoint3D)ptProj
            );

            // Offset of the projected point from Origin. Its dot products below are used only for
            // their signs, because the distances give the magnitudes.
            Direction projectionDir =
            (BasePoint3D)ptProj - base.Origin;

            double xCoordinate =
            (BaseDirection)projectionDir *
            base.XAxis;

            double yCoordinate =
            (BaseDirection)projectionDir *
            this.YDirection();

            double x =
            ((BasePoint3D)ptOnXAxis).Distance
            (
                base.Origin
            );

            double y =
            ((BasePoint3D)ptOnYAxis).Distance
            (
                base.Origin
            );

            // Distances are never negative, so points behind Origin along an axis get their sign
            // here. Example with scale 0.001 and unit axes: a point at Origin + 0.05·XAxis −
            // 0.02·YDirection has distances 0.05 and 0.02. The Y dot product is negative, so the
            // result is (50, -20).
            if (xCoordinate < 0)
            {
                x *= -1;
            }
            if (yCoordinate < 0)
            {
                y *= -1;
            }

            tf.X = x / this.Scale();
            tf.Y = y / this.Scale();

            return tf;
        }

        /// <summary>
        /// Normalizes the directions from origin to xPoint and from origin to yPoint and passes
        /// them to the Plane constructor. They are not made perpendicular here, and the
        /// PlaneProjector constructor then derives the Y direction again from Normal and XAxis.
        /// </summary>
        public static PlaneProjector FromThreePoints
        (
            BasePoint3D origin,
            BasePoint3D xPoint,
            BasePoint3D yPoint
        )
        {
            Direction dir1 =
            ((BaseDirection)(xPoint - origin)).
                NormalizedVector()
                as Direction;
            Direction dir2 =
            ((BaseDirection)(yPoint - origin)).
                NormalizedVector()
                    as Direction;

            return new PlaneProjector
            (
                new Plane
                (
                    origin,
                    (BaseDirection)dir1,
                    (BaseDirection)dir2
                )
            );
        }

        /// <summary>
        /// The second direction is dir1 × normal when the two are not parallel, because the cross
        /// product of parallel vectors has no usable length. Otherwise dir1.MakeOrtho supplies it.
        /// </summary>
        public static PlaneProjector FromPointPointNormal
        (
            BasePoint3D origin,
            BasePoint3D xPoint,
            Direction normal
        )
        {
            Direction dir1 =
                ((BaseDirection)(xPoint - origin)).
                NormalizedVector()
                    as Direction;
            Direction dir2 = null;
            if (!GeometryMath.IsParallelTo(dir1, normal))
            {
                dir2 =
                    ((BaseDirection)dir1.CrossProduct(normal)).
                    NormalizedVector()
                        as Direction;
            }
            else
            {
                dir2 = dir1.MakeOrtho();
            }

            return new PlaneProjector
            (
                new Plane
                (
                    origin,
                    (BaseDirection)dir1,
                    (BaseDirection)dir2
                )
            );
        }

        /// <summary>
        /// dir is the unit vector secondAxis × firstAxis, and it goes to the Plane constructor
        /// together with the unit firstAxis.
        /// </summary>
        public static PlaneProjector FromPointAndAxes
        (
            BasePoint3D origin,
            Direction firstAxis,
            Direction secondAxis
        )
        {
            Direction dir =
                ((BaseDirection)secondAxis.CrossProduct(firstAxis)).
                NormalizedVector()
                    as Direction;

            // The object initializer runs after the constructor, so the Y direction the
            // constructor derived is replaced by the normalized secondAxis exactly as given.
            return new PlaneProjector
            (
                new Plane
                (
                    origin,
                    (BaseDirection)dir,
                    (BaseDirection)firstAxis.NormalizedVector()
                )
            ) { yDirection = (BaseDirection)secondAxis.NormalizedVector() };
        }

        /// <summary>
        /// Same steps as ToPlanePoint but in world units, with no division by scale. When the plane
        /// projection returns null, the freshly constructed Point2D is returned unchanged.
        /// </summary>
        public virtual Point2D ProjectPoint(BasePoint3D point)
        {
            Point2D tf = new Point2D();
            Point3D ptProj =
            base.PointProjection(point);
            if (ptProj != null)
            {
                // Unit offset from Origin to the projected point. Only the signs of its dot
                // products with the two axes are used.
                Direction projectionDir =
                ((BaseDirection)(
                    (BasePoint3D)ptProj -
                    base.Origin
                    ).
                    NormalizedVector()) as Direction;

                Axis axisX =
                new Axis
                (
                    base.Origin,
                    base.XAxis
                );

                Axis axisY =
                new Axis
                (
                    base.Origin,
                    this.YDirection()
                );

                Point3D ptOnXAxis =
                axisX.PointProjection
                (
                    (BasePoint3D)ptProj
                );

                Point3D ptOnYAxis =
                axisY.PointProjection
                (
                    (BasePoint3D)ptProj
                );

                double x =
                ((BasePoint3D)ptOnXAxis).Distance
                (
                    base.Origin
                );

                double y =
                ((BasePoint3D)ptOnYAxis).Distance
                (
                    base.Origin
                );

                // The sign test compares with 1e-09 rather than 0, so a point whose axis component
                // is zero or just above it gets a negated distance. For a distance of zero this
                // only turns 0 into -0.
                if ((BaseDirection)base.XAxis *
                    (BaseDirection)projectionDir < 1e-09)
                {
                    x *= -1;
                }
                if ((BaseDirection)this.YDirection() *
                        (BaseDirection)projectionDir < 1e-09)
                {
                    y *= -1;
                }

                tf.X = x;
                tf.Y = y;
            }

            return tf;
        }

        /// <summary>
        /// Rotates counterclockwise by angle in radians with the standard 2D rotation matrix: (1,
        /// 0) rotated by π/2 gives (cos π/2, 1), where cos π/2 is about 6e-17. The fields are
        /// written directly, so the Vector2D constructor's snapping of tiny components to zero does
        /// not apply to the result.
        /// </summary>
        public virtual Vector2D RotatePoint(Vector2D point, double angle)
        {
            Vector2D r = new Vector2D(
                0d,
                0d);

            double cosAngle = Math.Cos(angle);
            double sinAngle = Math.Sin(angle);

            r.X = point.X * cosAngle - point.Y * sinAngle;
            r.Y = point.X * sinAngle + point.Y * cosAngle;

            return r;
        }

        /// <summary>
        /// Casts each source point onto this plane along the given direction. An axis through the
        /// point is intersected with the plane by LineIntersection, and the results keep the order
        /// of sourcePoints, one entry per point.
        /// </summary>
        public List<Point3D> ProjectPoints(
            List<BasePoint3D> sourcePoints,
            BaseDirection direction)
        {
            var points = new List<Point3D>();
            sourcePoints.ForEach
            (
                (BasePoint3D point) =>
                {
                    points.
                    Add
                    (
                        this.
                        LineIntersection
                        (
                            new Axis
                            (
                                point,
                                (BaseDirection)direction.NormalizedVector()
                            )
                        )
                    );
                }
            );

            return points;
        }

        /// <summary>
        /// Picks the builder by the kind of curve.Owner. Any kind other than line, circle or
        /// ellipse leaves the result null.
        /// </summary>
        public CurveRange ConvertFromGeometry(Curve2D curve, double factor = 1d)
        {
            // The builders map drawing coordinates with scale 1; the shared scale is given back
            // afterwards, so ToWorldPoint and ToPlanePoint keep it.
            double previousScale = scale;
            scale = 1;
            CurveRange range = null;
            if (curve.Owner.Kind() == CurveKind.Line)
            {
                range =
                    this.BuildLine(curve as TrimmedLine, factor);
            }
            else if (curve.Owner.Kind() == CurveKind.Circle)
            {
                range =
                    this.BuildArc(curve as ArcCurve, factor);
            }
            else if (curve.Owner.Kind() == CurveKind.Ellipse)
            {
                range =
                    this.BuildEllipse(curve as BoundedCurve, factor);
            }

            scale = previousScale;
            return range;
        }

        /// <summary>
        /// Chooses the projection by the runtime type of range.Curve, and other curve types give
        /// null. Every branch passes range.Interval on, so only that part of the curve is
        /// projected.
        /// </summary>
        public Curve2D ConvertToGeometry(CurveRange range, double factor = 1d)
        {
            Curve2D curve = null;
            if (range.Curve is LineCurve)
            {
                curve =
                    this.ProjectLine
                    (
                        range.Curve as LineCurve,
                        range.Interval,
                        factor
                    );
            }
            else if (range.Curve is CircleCurve)
            {
                curve =
                    this.ProjectCircle
                    (
                        range.Curve as CircleCurve,
                        range.Interval,
                        factor
                    );
            }
            else if (range.Curve is EllipseCurve)
            {
                curve =
                    this.ProjectEllipse
                    (
                        range.Curve as EllipseCurve,
                        range.Interval,
                        factor
                    );
            }
            else if (range.Curve is SplineCurve)
            {
                curve =
                    this.ProjectSpline
                    (
                        range.Curve as SplineCurve,
                        range.Interval,
                        factor
                    );
            }
            return curve;
        }


        /// <summary>
        /// Evaluates the 3D line at both ends of span, projects the ends to plane coordinates in
        /// world units and divides them by factor. The 2D line starts at the first point, points
        /// toward the second and is trimmed to [0, length]. Ends (0,0) and (3,4) give direction
        /// (0.6, 0.8) and interval [0, 5].
        /// </summary>
        private Curve2D ProjectLine(LineCurve line, BaseInterval span, double factor = 1)
        {
            Point2D startPoint =
                this.ProjectPoint(
                    (BasePoint3D)line.Eval
                    (
                        span.Start
                    )
                );
            Point2D endPoint =
                this.ProjectPoint(
                    (BasePoint3D)line.Eval
                    (
                        span.End
                    )
                    );

            startPoint *= 1d / factor;
            endPoint *= 1d / factor;

            return new TrimmedLine
            (
                startPoint,
                (endPoint - startPoint).Normalized(),
                new Interval
                (
                    0,
                    (endPoint - startPoint).Length
                )
            );
        }

        /// <summary>
        /// A circle parallel to the plane projects to a true circle, so an exact arc is built. If
        /// the tilt is beyond Tolerances.GestreckteStrecke, the projection is an ellipse, and it is
        /// approximated by sampling instead.
        /// </summary>
        private Curve2D ProjectCircle(CircleCurve circle, BaseInterval span, double factor = 1d)
        {
            var interval = new ParameterRange(span);
            // |cos| of the angle between the unit normals is 1 when the circle's plane is parallel
            // to this one, whether the normals face the same way or opposite ways.
            if (Math.Abs
                (
                    1d - Math.Abs(
                        (BaseDirection)circle.Normal.NormalizedVector() *
                        (BaseDirection)base.Normal.NormalizedVector()
                    )
                    ) <= Tolerances.GestreckteStrecke)
            {
                var cos =
                    (BaseDirection)circle.Normal.NormalizedVector() *
                    (BaseDirection)base.Normal.NormalizedVector();

                Point2D centerPoint =
                    this.ProjectPoint
                    (
                        circle.Center
                    )
                    * (1d / factor);
                Point3D startPoint =
                ((BaseCurve)circle).Eval(span.Start);
                Point3D endPoint =
                ((BaseCurve)circle).Eval(span.End);
                Point2D tfA =
                    this.ProjectPoint
                    (
                        (BasePoint3D)startPoint
                    );
                Point2D tfB =
                    this.ProjectPoint
                    (
                        (BasePoint3D)endPoint
                    );
                tfA *= 1d / factor;
                tfB *= 1d / factor;

                // The radius is only divided by factor, because a parallel projection keeps
                // lengths in world units. The arc's start and end angles come from where the
                // projected end points lie on this circle.
                var ellipseArc = new CircleCurve2
                (
                    centerPoint,
                    circle.Radius * 1d / factor
                );

                double t1 =
                ellipseArc.AngleOf
                (
                    tfA
                );

                double t2 =
                ellipseArc.AngleOf
                (
                    tfB
                );

                var NewInterval = new Interval
                (
                    t1,
                    t2
                );

                // When the normals point opposite ways, the circle is seen from its back and its
                // direction of travel appears reversed in 2D; swapping the two angles accounts for
                // that.
                if (cos < 0)
                {
                    NewInterval =
                        new Interval
                        (
                            t2,
                            t1
                        );
                }

                return new ArcCurve
                (

                    ellipseArc,
                    NewInterval
                );

            }
            else
            {
                // The step 0.01 and the mode SplineSettings.Gt are set on the object
                // CurveSampler.GetInstance returns before sampling. Each sampled 3D point is then
                // projected and divided by factor, and the points form a polyline in sampling
                // order.
                var es =
                    CurveSampler.GetInstance();
                es.SetCircleStep(
                    0.01);
                es.SetCircleStepMode
                (
                    SplineSettings.Gt
                );

                Point3D[] eval =
                    es.SampleCurve
                    (
                        circle,
                        span
                    )
                    ;

                var _newData = new List<Point2D>();
                foreach (var pt in eval)
                {
                    var tfA =
                        this.ProjectPoint(
                            (BasePoint3D)pt
                            );
                    tfA *= 1d / factor;
                    _newData.Add(tfA);
                }

                return new PolylineEdge(_newData.ToArray());
            }
        }

        /// <summary>
        /// Uses the same two cases as ProjectCircle. An exact 2D ellipse arc is built when the
        /// ellipse normal is parallel to the plane normal within Tolerances.GestreckteStrecke, and
        /// a sampled polyline is built otherwise.
        /// </summary>
        private Curve2D ProjectEllipse(EllipseCurve ellipse, BaseInterval span, double factor)
        {
            var interval = new ParameterRange(span);
            if (Math.Abs
                (
                    1d - Math.Abs(
                        (BaseDirection)ellipse.Normal.NormalizedVector() *
                        (BaseDirection)base.Normal.NormalizedVector()
                    )
                    ) <= Tolerances.GestreckteStrecke)
            {
                var cos =
                    (BaseDirection)ellipse.Normal.NormalizedVector() *
                    (BaseDirection)base.Normal.NormalizedVector();

                Point2D centerPoint =
                    this.ProjectPoint
                    (
                        ellipse.Center
                    );
                // The SemiAxis coordinates are projected as a point, and the result is multiplied
                // by MajorRadius to give the 2D semi-major vector.
                Point2D majorPoint =
                    this.ProjectPoint(
                        (BasePoint3D)
                        new Point3D
                            (
                                ellipse.SemiAxis.X,
                                ellipse.SemiAxis.Y,
                                ellipse.SemiAxis.Z
                            )
                    );
                var semiMajor = new global::Geometry.Vector2D
                (
                    majorPoint.X * ellipse.MajorRadius,
                    majorPoint.Y * ellipse.MajorRadius
                );
                centerPoint = centerPoint *
                        (1d / factor);
                semiMajor = semiMajor *
                        (1d / factor);
                Point3D startPoint =
                    ((BaseCurve)ellipse).Eval(span.Start);
                Point3D endPoint =
                    ((BaseCurve)ellipse).Eval(span.End);
                Point2D tfA =
                    this.ProjectPoint
                    (
                        (BasePoint3D)startPoint
                    );
                Point2D tfB =
                    this.ProjectPoint
                    (
                        (BasePoint3D)endPoint
                    );
                tfA *= 1d / factor;
                tfB *= 1d / factor;

                // The third argument is the minor-to-major radius ratio, so radii 2 and 4 pass
                // 0.5. A ratio needs no division by factor, unlike the centre and the semi-major
                // vector.
                var ellipseArc = new EllipseCurve2
                (
                    centerPoint,
                    semiMajor,
                    ellipse.MinorRadius / ellipse.MajorRadius
                );

                double t1 =
                    ellipseArc.AngleOf
                    (
                        tfA
                    );
                double t2 =
                    ellipseArc.AngleOf
                    (
                        tfB
                    );

                var NewInterval = new Interval
                (
                    t1,
                    t2
                );

                // Opposite normals reverse the apparent direction of travel, so the start and end
                // angles are swapped, as in ProjectCircle.
                if (cos < 0)
                {
                    NewInterval =
                        new Interval
                        (
                            t2,
                            t1
                        );
                }

                return new BoundedCurve
                (
                    ellipseArc,
                    NewInterval
                );

            }
            else
            {
                var es =
                    CurveSampler.GetInstance();
                es.SetEllipseStep(
                    0.01);
                es.SetEllipseStepMode
                (
                    SplineSettings.Gt
                );

                Point3D[] eval =
                    es.SampleCurve
                    (
                        ellipse,
                        span
                    )
                    ;

                var _newData = new List<Point2D>();
                foreach (var pt in eval)
                {
                    var tfA =
                        this.ProjectPoint(
                            (BasePoint3D)pt
                            );
                    tfA *= 1d / factor;
                    _newData.Add(tfA);
                }

                return new PolylineEdge(_newData.ToArray());
            }
        }
        /// <summary>
        /// Splines are always sampled, with the spline step and mode set the same way as for
        /// circles and ellipses, because no exact 2D counterpart is built.
        /// </summary>
        private Curve2D ProjectSpline(SplineCurve spline, BaseInterval span, double factor)
        {
            var es = CurveSampler.GetInstance();

            es.SetSplineStep(
                    0.01);
            es.SetSplineStepMode
            (
                SplineSettings.Gt
            );

            Point3D[] eval =
                    es.SampleCurve
                    (
                        spline,
                        span
                    )
                    ;

            var _newData = new List<Point2D>();

            foreach (var pt in eval)
            {
                var tfA =
                    this.ProjectPoint
                    (
                        (BasePoint3D)pt
                    );
                tfA *=
                    1d / factor;
                _newData.Add(tfA);
            }
            return new PolylineEdge(_newData.ToArray());
        }

        /// <summary>
        /// Maps a trimmed 2D line to an infinite 3D line plus a parameter interval. Drawing
        /// coordinates are multiplied by factor before ToWorldPoint, which ConvertFromGeometry runs
        /// with scale 1. So a start of (2, 3) with factor 1000 lands at Origin + 2000·XAxis +
        /// 3000·YDirection.
        /// </summary>
        private CurveRange BuildLine(
            TrimmedLine line,
            double factor = 1d
            )
        {
            LineCurve2 geometry =
                    line.Curve as LineCurve2;
            var interval = new CurveRange();
            Point3D ptStart =
                this.ToWorldPoint(
                    geometry.Start.X * factor,
                    geometry.Start.Y * factor
                    );

            // The axis direction is taken from the coordinates of the point that ToWorldPoint
            // gives for the underlying line's direction components, normalized further down.
            var tfOnPlane =
                geometry.Direction;
            Point3D pE =
                this.ToWorldPoint(
                    tfOnPlane.X,
                    tfOnPlane.Y
                    );

            var dirX = new Direction
            (
                pE.X,
                pE.Y,
                pE.Z
            );

            Point3D ptElementStart =
                this.ToWorldPoint
                (
                    line.Start.X * factor,
                    line.Start.Y * factor
                    );
            Point3D ptElementEnd =
                this.ToWorldPoint
                (
                    line.End.X * factor,
                    line.End.Y * factor
                    );

            var axis =
                new Axis
                (
                    ptStart,
                    (BaseDirection)dirX.NormalizedVector()
                );

            // The trimmed line's two ends are measured against the axis through the underlying
            // line's start with GeometryExtensions.SignedDistanceToAxis, and those values become
            // the interval bounds of the 3D line.
            double startParam =
                GeometryExtensions.SignedDistanceToAxis(
                    axis,
                    (BasePoint3D)ptElementStart
                    );
            double endParam =
                GeometryExtensions.SignedDistanceToAxis(
                    axis,
                    (BasePoint3D)ptElementEnd
                    );

            var curve = new LineCurve
            (
                axis
            );
            interval.Curve = curve;
            interval.Interval =
                new Interval
                (
                    startParam,
                    endParam
                    )
                ;
            return interval;
        }
        /// <summary>
        /// Rebuilds the circle in 3D around the mapped centre, with the radius multiplied by
        /// factor. It lies in this plane, with its X axis along the plane's XAxis. arc.Domain is
        /// copied as it is; only the centre and radius take factor.
        /// </summary>
        private CurveRange BuildArc(
            ArcCurve arc,
            double factor = 1d
            )
        {
            var interval = new CurveRange();
            CircleCurve2 geometry =
                arc.Owner as CircleCurve2;
            Point3D centerPoint =
                this.ToWorldPoint
                (
                    geometry.Center.X * factor,
                    geometry.Center.Y * factor
                    );

            var circle = new CircleCurve
            (
                geometry.Radius * factor,
                centerPoint,
                new Direction
                (
                    base.Normal
                ),
                new Direction
                (
                    base.XAxis
                )
            );

            interval.Curve = circle;
            interval.Interval = arc.Domain;

            return interval;
        }
        /// <summary>
        /// Rebuilds the ellipse in 3D. The centre is mapped as in BuildArc, and the major radius is
        /// the 2D major axis length times factor. The major direction comes from the normalized
        /// coordinates of the point ToWorldPoint gives for the major axis components. The minor
        /// radius is passed as geometry.MinorRadius, and curve.Domain is copied as it is.
        /// </summary>
        private CurveRange BuildEllipse(
            BoundedCurve curve,
            double factor = 1d
            )
        {
            var interval = new CurveRange();
            EllipseCurve2 geometry =
                curve.Owner as EllipseCurve2;
            Point3D centerPoint =
                this.ToWorldPoint(
                    geometry.Center.X *
                            factor,
                    geometry.Center.Y *
                            factor
                    );

            var tfOnPlane =
                geometry.MajorAxis;
            Point3D pE =
                this.ToWorldPoint(
                    tfOnPlane.X,
                    tfOnPlane.Y
                    );

            var dirX = new Direction
            (
                pE.X,
                pE.Y,
                pE.Z
            ).
            NormalizedVector() as Direction;

            double majorRadius =
                geometry.MajorAxis.Length * factor;

            var ellipse = new EllipseCurve
            (
                geometry.MinorRadius,
                majorRadius,
                centerPoint,
                new Direction
                        (base.Normal),
                dirX
            );

            interval.Curve = ellipse;
            interval.Interval = curve.Domain;

            return interval;
        }
    }
}

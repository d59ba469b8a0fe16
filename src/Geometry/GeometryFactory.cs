/*
 * Builds geometry objects for a modelling library: plane coordinate converters from points and
 * directions, 2D curves (lines, arcs, ellipses, polylines) from drawing geometry records, and 3D
 * circles lying in a plane. Every plane builder ends in WrapPlane, which wraps the plane in a
 * PageCache returned as an ICurveConverter. CurveFromOutline inspects the runtime type of an
 * outline's geometry and hands it to the matching curve builder. The two circle builders project
 * 3D points into the plane's 2D coordinates through PageCache, find the center there and map it
 * back to 3D. All methods are static and share no state.
 */
using System;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model2D;
using Core;
using Shapes;

namespace Geometry
{
    public static class GeometryFactory
    {

        /// <summary>
        /// Erzeugt eine Koordinatentransformation von und zu einer Ebene
        /// </summary>
        public static ICurveConverter WrapPlane(TFlex.Model.Model3D.Geometry.BasePlane plane)
        {
            // Every plane builder in this class returns through here, so changing the converter
            // type changes all of them.
            return new PageCache(plane);
        }

        /// <summary>
        /// Erzeugt eine Koordinatentransformation mit einem Punkt, einer Richtung als primäre Richtung / x-Achse 
        /// und einer weiteren Richtung um daraus senkrechte Richtungen zu erzeugen
        /// </summary>
        public static ICurveConverter PlaneFromThreePoints(BasePoint3D Origin, BasePoint3D PrimaryDir, BasePoint3D SecondaryDir)
        {
            // Both axes are measured from Origin and normalized. Nothing here makes dir2
            // perpendicular to dir1, and three collinear points give two parallel directions.
            Direction dir1 = (PrimaryDir - Origin).NormalizedVector();
            Direction dir2 = (SecondaryDir - Origin).NormalizedVector();
            return WrapPlane(new TFlex.Model.Model3D.Geometry.Plane(Origin, dir1, dir2));
        }

        public static ICurveConverter PlaneFromPointAndDirection(BasePoint3D Origin, BasePoint3D PrimaryDir, Direction SecondaryDir)
        {
            Direction dir1 = (PrimaryDir - Origin).NormalizedVector();
            Direction dir2 = null; 
            // The second axis is dir1 × SecondaryDir, so SecondaryDir acts roughly as the plane
            // normal. For example, dir1 (1,0,0) and SecondaryDir (0,0,1) give dir2 (0,-1,0). A
            // parallel SecondaryDir would make the cross product vanish, so a perpendicular from
            // MakeOrtho is used instead.
            if (!GeometryTools.GeometryMath.IsParallelTo(dir1, SecondaryDir))
                dir2 = dir1.CrossProduct(SecondaryDir).NormalizedVector();
            else
                dir2 = dir1.MakeOrtho().NormalizedVector();
            return WrapPlane(new TFlex.Model.Model3D.Geometry.Plane(Origin, dir1, dir2));
        }

        public static ICurveConverter PlaneFromPointAndTwoDirections(BasePoint3D Origin, Direction PrimaryDir, Direction SecondaryDir)
        {
            // For example, SecondaryDir (1,0,0) × PrimaryDir (0,0,1) gives dir1 (0,-1,0).
            // PrimaryDir, normalized, becomes the plane's second axis, so the plane contains
            // PrimaryDir and a direction perpendicular to both inputs.
            Direction dir1 = SecondaryDir.CrossProduct(PrimaryDir).NormalizedVector();
            return WrapPlane(new TFlex.Model.Model3D.Geometry.Plane(Origin, dir1, PrimaryDir.NormalizedVector()));
        }

        /// <summary>
        /// Bestimmt den mathematischen Bogen der die gegebene 2D-Ellipse repräsentiert
        /// </summary>
        public static Curve2D EllipseArcToCurve(EllipseArcGeometry d)
        {
            // a runs from the center to (X1,Y1), and num is the distance from the center to
            // (X2,Y2) divided by |a|. For example, center (0,0), (4,0) and (0,2) give a = (4,0)
            // and num = 0.5. If (X1,Y1) equals the center, the double division yields infinity or
            // NaN rather than throwing.
            Point2D bf = new Point2D(d.CenterX, d.CenterY);
            Point2D bf2 = new Point2D(d.X1, d.Y1);
            Point2D bf3 = new Point2D(d.X2, d.Y2);
            Vector2D a = bf2 - bf;
            double num = ((bf3 - bf).Length / a.Length);
            EllipseCurve2 cR = new EllipseCurve2(bf, a, num);

            // The bounds are curve parameters computed from the start and end points by AngleOf,
            // not values stored in the record.
            double start = cR.AngleOf(new Point2D(d.StartX, d.StartY));
            double end = cR.AngleOf(new Point2D(d.EndX, d.EndY));

            BaseInterval interval = new ParameterRange(start, end);
            BoundedCurve cP = new BoundedCurve(cR, interval);
            return cP;
        }

        /// <summary>
        /// Bestimmt den mathematischen Bogen der die gegebene 2D-Ellipse repräsentiert
        /// </summary>
        public static Curve2D EllipseToCurve(EllipseGeometry d)
        {
            Point2D bf = new Point2D(d.CenterX, d.CenterY);
            Point2D bf2 = new Point2D(d.X1, d.Y1);
            Point2D bf3 = new Point2D(d.X2, d.Y2);
            Vector2D a = bf2 - bf;
            double num = ((bf3 - bf).Length / a.Length);
            EllipseCurve2 cR = new EllipseCurve2(bf, a, num);
            // A closed ellipse is the same curve as in EllipseArcToCurve, bounded by the full
            // parameter range 0 to 2π.
            ParameterRange cH = new ParameterRange(0, (System.Math.PI * 2));
            BoundedCurve cP = new BoundedCurve(cR, cH);
            return cP;
        }

        /// <summary>
        /// Erzeugt einen BoundedLine aus zwei Punkten
        /// </summary>
        public static Curve2D LineFromPoints(Point2D p1, Point2D p2)
        {
            // The direction is normalized and the interval runs from 0 to the distance, so the
            // parameter counts length from p1. For example, p1 (1,1) and p2 (4,5) give direction
            // (0.6,0.8) and interval 0..5.
            return new TrimmedLine(p1, (p2 - p1).Normalized(), new TFlex.Model.Model3D.Geometry.Interval(0, p1.DistanceTo(p2)));
        }

        public static Curve2D LineFromPointAndVector(Point2D p1, Vector2D dir)
        {
            // Unlike LineFromPoints, dir is used as given and the bounds are the fixed range
            // -1000..1000, not derived from the inputs.
            return new TrimmedLine(p1, dir, new TFlex.Model.Model3D.Geometry.Interval(-1000, 1000));
        }

        public static Curve2D ArcFromCenterAndAngles(Point2D o, double r, double startAngle, double endAngle)
        {
            return new Core.ArcCurve(o, r, startAngle, endAngle);
        }

        public static Curve2D ArcFromCenterAndPoints(Point2D o, double r, Point2D p2, Point2D p3)
        {
            return new Core.ArcCurve(o, r, p2, p3);
        }

        public static Curve2D PolylineFromPoints(Point2D[] pts)
        {
            return new PolylineEdge(pts);
        }

        public static Curve2D PolylineFromGeometry(PolylineGeometry d)
        {
            return new PolylineEdge(d);
        }

        /// <summary>
        /// Erzeugt einen Ellipsenbogen
        /// </summary>
        public static Curve2D CurveFromOriginAndVector(Point2D center, Vector2D direction, double majorZuMinorAchsenverhaeltnis, double startAngle, double endAngle)
        {
            // The ratio and both angles are passed to BoundedCurve unchanged.
            return new BoundedCurve(center, direction, majorZuMinorAchsenverhaeltnis, startAngle, endAngle);
        }

        /// <summary>
        /// Erzeugt einen mathematischen Bogen / Gerade aus dem übergebenen rechnungsobjekt Outline
        /// </summary>
        public static Curve2D CurveFromOutline(Outline d)
        {
            Curve2D g = null;
            // The type tests run in sequence and the first match wins. Geometry of any other type
            // leaves g null, so callers can receive null. Each conditional cast follows a
            // successful type test and so never yields null.
            if (d.Geometry is LineGeometry)
            {
                TFlex.Model.Model2D.ObjectGeometry i = d.Geometry;
                LineGeometry j = (LineGeometry)((i is LineGeometry) ? i : null);
                Point2D bf = new Point2D(j.X1, j.Y1);
                Point2D bf2 = new Point2D(j.X2, j.Y2);
                g = GeometryFactory.LineFromPoints(bf, bf2);
            }
            else if (d.Geometry is CircleArcGeometry)
            {
                TFlex.Model.Model2D.ObjectGeometry i2 = d.Geometry;
                CircleArcGeometry k = (CircleArcGeometry)((i2 is CircleArcGeometry) ? i2 : null);
                g = GeometryFactory.ArcFromCenterAndPoints(new Point2D(k.CenterX, k.CenterY), k.Radius, new Point2D(k.StartX, k.StartY), new Point2D(k.EndX, k.EndY));
            }
            else if (d.Geometry is CircleGeometry)
            {
                TFlex.Model.Model2D.ObjectGeometry i3 = d.Geometry;
                CircleGeometry circleGeometry = (CircleGeometry)((i3 is CircleGeometry) ? i3 : null);
                // A full circle is expressed as an arc from 0 to 2π.
                g = GeometryFactory.ArcFromCenterAndAngles(new Point2D(circleGeometry.CenterX, circleGeometry.CenterY), circleGeometry.Radius, 0, (System.Math.PI * 2));
            }
            else if (d.Geometry is EllipseArcGeometry)
            {
                TFlex.Model.Model2D.ObjectGeometry i4 = d.Geometry;
                g = GeometryFactory.EllipseArcToCurve((EllipseArcGeometry)((i4 is EllipseArcGeometry) ? i4 : null));
            }
            else if (d.Geometry is EllipseGeometry)
            {
                TFlex.Model.Model2D.ObjectGeometry i5 = d.Geometry;
                g = GeometryFactory.EllipseToCurve((EllipseGeometry)((i5 is EllipseGeometry) ? i5 : null));
            }
            else if (d.Geometry is PolylineGeometry)
            {
                TFlex.Model.Model2D.ObjectGeometry i5 = d.Geometry;
                // Polylines return directly; every other branch assigns g and falls through to the
                // shared return.
                return GeometryFactory.PolylineFromGeometry((PolylineGeometry)((i5 is PolylineGeometry) ? i5 : null));
            }
            return g;
        }

        /// <summary>
        /// Liefert einen tflex math Kreis zurück, der anhand dreier Punkte und einer Ebene erzeugt werden kann.
        /// Ändert sich der Mittelpunkt der Strecken, so ändert sich auch der Radius.
        /// </summary>
        public static CircleCurve CircleThroughThreePoints(TFlex.Model.Model3D.Geometry.BasePoint3D point1, TFlex.Model.Model3D.Geometry.BasePoint3D point2, TFlex.Model.Model3D.Geometry.BasePoint3D point3, TFlex.Model.Model3D.Geometry.BasePlane plane)
        {
            PageCache coordinateTransform = new PageCache(plane);
            // All three points are converted into the plane's 2D coordinates so that the center
            // can be computed in 2D.
            Point2D firstPointOnPlane = coordinateTransform.ConvertPoint(point1, true);
            Point2D secondPointOnPlane = coordinateTransform.ConvertPoint(point2, true);
            Point2D otherPointOnPlane = coordinateTransform.ConvertPoint(point3, true);

            Axis2D line1 = Axis2D.FromPoints(firstPointOnPlane, otherPointOnPlane);
            Axis2D line2 = Axis2D.FromPoints(secondPointOnPlane, otherPointOnPlane);

            // The center is the 2D intersection of the axes built from (point1, point3) and
            // (point2, point3). It is mapped back to 3D, and the radius is its distance to point1.
            Point2D center2D = Axis2D.Intersect(line1, line2);
            Point3D center3D = coordinateTransform.ToPoint3D(center2D);
            // The circle's normal comes from the converter's normal, and its reference direction
            // points from the center toward point1.
            return new CircleCurve(center3D.Distance(point1), center3D, new Direction(coordinateTransform.Normal.NormalizedVector()), (point1 - center3D).NormalizedVector());
        }

        /// <summary>
        /// Liefert einen tflex math Kreis zurück, der anhand eines Punktes, einer Distanz, einer Ebene erzeugt werden kann.
        /// Ändert sich die Distanz, so ändert sich der Radius des Kreises.
        /// </summary>
        public static CircleCurve CircleWithRadius(TFlex.Model.Model3D.Geometry.BasePoint3D point1, TFlex.Model.Model3D.Geometry.BasePoint3D point2, double distance, TFlex.Model.Model3D.Geometry.BasePlane plane)
        {
            CircleCurve o_C = null;
            PageCache coordinateTransform = new PageCache(plane);
            Point2D Start = coordinateTransform.ConvertPoint(point1, true);
            Point2D End = coordinateTransform.ConvertPoint(point2, true);
            // Half the chord and the requested radius are both rounded to 5 decimals, so a radius
            // equal to half the chord within rounding passes, and the square root below does not
            // get a slightly negative argument. If the radius is too short or the points coincide,
            // the method returns null.
            double distanceStartEnd = System.Math.Round(Start.DistanceTo(End) / 2.0, 5);
            double length = System.Math.Round(distance, 5);
            if (distanceStartEnd <= length && Start.DistanceTo(End) > 0)
            {
                Axis2D line = Axis2D.FromPoints(End, Start);

                // For example, Start (0,0), End (6,0) and distance 5 give a half chord of 3 and
                // distanceX = √(25 − 9) = 4, which is the parameter passed to PointAt on the axis
                // from End to Start.
                var distanceX = Math.Sqrt(Math.Pow(length, 2) - Math.Pow(distanceStartEnd, 2));
                Point2D mp = line.PointAt(distanceX);

                Point3D center = coordinateTransform.ToPoint3D(mp);
                // The radius is the unrounded distance, and the normal is taken directly from
                // plane.Normal, unlike CircleThroughThreePoints.
                o_C = new CircleCurve(distance, center, new TFlex.Model.Model3D.Geometry.Direction(plane.Normal), (point1 - center).NormalizedVector());
            }
            return o_C;
        }
    }
}

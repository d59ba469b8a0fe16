/*
 * Derives a placement of radius, angle and offset from a direction, a wall point and a rail,
 * measured along the Z axis of the document's LCS, or world Z when there is none. FromPath turns
 * the first segment of a path into a rail direction and start point for Compute. Compute
 * intersects a vertical axis through the start point with a wall plane and a rail plane and
 * measures between the hits. With fewer inputs it falls back to an offset-only result or to the
 * default placement.
 */
using System;
using System.Linq;
using a;
using E;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using VectorMath = App.Config.VectorMath;

namespace App.Fragments
{
    public class Placement3D
    {
        private double radius;
        private double offset;

        public double GetAngle()
        {
            return angle;
        }

        public void SetAngle(double value)
        {
            angle = value;
        }

        public double GetRadius()
        {
            return radius;
        }

        public void SetRadius(double value)
        {
            radius = value;
        }

        public double GetOffset()
        {
            return offset;
        }

        public void SetOffset(double value)
        {
            offset = value;
        }

        /// <summary>
        /// Defaults to 90 degrees, so a default placement carries angle 90 with radius and offset
        /// 0.
        /// </summary>
        private double angle = 90.0;

        public Placement3D()
        {
        }

        public Placement3D(double radius, double angle, double offset)
        {
            this.angle = angle;
            this.radius = radius;
            this.offset = offset;
        }

        internal static Placement3D FromPath(BaseDirection direction, BasePoint3D wallPoint, Path3D path)
        {
            if (path == null || path.Path3DSegments.Count() == 0)
                return new Placement3D();
            Document document = path.Document;
            // The rail direction runs from the first segment's end back to its start; later
            // segments are never read.
            Direction railDirection = VectorMath.A(new Direction(path.Path3DSegments[0].Start - path.Path3DSegments[0].End));
            // Coordinates are multiplied by DocumentHelper.A(document), and Compute divides its
            // measured distances by the same factor.
            Point3D startPoint = new Point3D(path.Path3DSegments[0].Start.X * DocumentHelper.A(document), path.Path3DSegments[0].Start.Y * DocumentHelper.A(document), path.Path3DSegments[0].Start.Z * DocumentHelper.A(document));
            Point3D startPlacePoint = startPoint;
            return Compute(direction, wallPoint, railDirection, startPoint, startPlacePoint, document);
        }

        internal static Placement3D Compute(BaseDirection dir, BasePoint3D wall, BaseDirection dirRail, BasePoint3D StartPoint, BasePoint3D StartPlacePoint, Document doc)
        {
            LCS lCS = BendLineBuilder.GetDocumentLcs(doc);
            BaseDirection baseDirection = ((lCS == null) ? new Direction(0.0, 0.0, 1.0) : lCS.Geometry.DirectionZ);
            if (dir != null && wall != null && StartPoint != null)
            {
                Point3D placePoint = ((StartPlacePoint == null) ? new Point3D(StartPoint) : new Point3D(StartPlacePoint));
                Direction railDirection = new Direction(dirRail);
                // A missing rail direction, or one shorter than 1E-05, is replaced by world X so
                // the cross products below still have a direction.
                if (dirRail == null || railDirection.Magnitude < 1E-05)
                {
                    railDirection = new Direction(1.0, 0.0, 0.0);
                }

                Direction wallSide = VectorMath.A(baseDirection.CrossProduct(dir));
                Direction wallNormal = VectorMath.A(dir.CrossProduct(wallSide));
                Direction railSide = VectorMath.A(baseDirection.CrossProduct(railDirection));
                Direction railNormal = VectorMath.A(railDirection.CrossProduct(railSide));
                Plane wallPlane = new Plane(wall, wallNormal, dir);
                Plane railPlane = new Plane(placePoint, railNormal, railDirection);
                Axis axis = new Axis(StartPoint, baseDirection);
                Point3D wallPoint = wallPlane.LineIntersection(axis);
                Point3D railPoint = railPlane.LineIntersection(axis);
                // Moves the start point sideways by the rail direction's X and Y, scaled by the
                // document factor; comparing the wall distance here with the one at the start
                // point decides the sign of the angle.
                Point3D shiftedPoint = StartPoint + new Direction(railDirection.X * DocumentHelper.A(doc), railDirection.Y * DocumentHelper.A(doc), 0.0);
                Axis shiftedAxis = new Axis(shiftedPoint, baseDirection);
                Point3D shiftedWallPoint = wallPlane.LineIntersection(shiftedAxis);
                double startDistance = VectorMath.A(StartPoint, wallPoint);
                // The added 1E-05 lets equal distances keep the angle positive; it flips only when
                // the start distance is larger by more than that.
                double shiftedDistance = VectorMath.A(shiftedPoint, shiftedWallPoint) + 0.00001;
                // The angle is counted from 90 degrees: 120 degrees between up and the wall normal
                // gives 30, and 90 degrees gives 0.
                double angle = BendLineBuilder.GetAngleDegrees(baseDirection, wallNormal) - 90.0;
                if (startDistance > shiftedDistance)
                {
                    angle *= -1.0;
                }

                if (railPoint != null && wallPoint != null)
                {
                    Direction toRail = new Direction(railPoint - StartPoint);
                    int sign = 1;
                    // The offset turns negative when ConnectorLookup.A of the start-to-rail vector
                    // and the up direction is below zero.
                    if (ConnectorLookup.A(toRail, new Direction(baseDirection)) < 0.0)
                        sign = -1;
                    // Radius is the distance between the rail and wall hits on the vertical axis,
                    // and offset is the start point's distance to the rail hit, both divided by
                    // the document factor.
                    double radius = VectorMath.A(railPoint, wallPoint) / DocumentHelper.A(doc);
                    double offset = VectorMath.A(railPoint, StartPoint) / DocumentHelper.A(doc) * sign;
                    return new Placement3D(radius, angle, offset);
                }

                // Without a rail hit, the radius is the wall hit's distance from the start point
                // and the offset is 0.
                if (wallPoint != null)
                {
                    return new Placement3D(VectorMath.A(wallPoint, StartPoint) / DocumentHelper.A(doc), angle, 0.0);
                }
            }
            else if (StartPoint != null && dirRail != null && dirRail.Magnitude > 1E-05 && StartPlacePoint != null)
            {
                // Reached without a direction or wall: it needs a start point, a place point and a
                // rail direction longer than 1E-05, and yields radius 0, angle 0 and a signed
                // offset only.
                Point3D placePoint = new Point3D(StartPlacePoint);
                Direction railDirection = new Direction(dirRail);
                Direction railSide = baseDirection.CrossProduct(railDirection);
                Direction railNormal = railDirection.CrossProduct(railSide);
                Point3D railPoint = new Plane(placePoint, railNormal, railDirection).LineIntersection(new Axis(StartPoint, baseDirection));
                if (railPoint != null)
                {
                    Direction toRail = new Direction(railPoint - StartPoint);
                    int sign = 1;
                    if (ConnectorLookup.A(toRail, new Direction(baseDirection)) < 0.0)
                    {
                        sign = -1;
                    }

                    return new Placement3D(0.0, 0.0, VectorMath.A(railPoint, StartPoint) / DocumentHelper.A(doc) * sign);
                }
            }

            // Every other case, including a null intersection, returns the default placement.
            return new Placement3D();
        }
    }
}

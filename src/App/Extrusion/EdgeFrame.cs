using System;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// A right-handed frame a bend's profile section travels with along its path
    /// (049's BendOperation): its origin, the section's X and Y axes and the run direction Z. A frame is carried from one
    /// segment to the next by turning it (the least turn that takes its Z to the new run) and along an arc by turning it
    /// about the arc's normal.
    /// </summary>
    public class EdgeFrame
    {
        private Point3D origin = new Point3D(0, 0, 0);
        private Direction axisX = new Direction(1, 0, 0);
        private Direction axisY = new Direction(0, 1, 0);
        private Direction axisZ = new Direction(0, 0, 1);
        private readonly double tolerance;

        /// <summary>The global frame, with the tolerance it was made with (kept with its copies).</summary>
        public EdgeFrame(double tolerance)
        {
            this.tolerance = tolerance;
        }

        public EdgeFrame(EdgeFrame other)
        {
            origin = new Point3D(other.origin);
            axisX = new Direction(other.axisX);
            axisY = new Direction(other.axisY);
            axisZ = new Direction(other.axisZ);
            tolerance = other.tolerance;
        }

        /// <summary>The frame of an arc at a point: running along the tangent, its Y axis the arc's normal.</summary>
        public EdgeFrame(BasePoint3D point, BaseDirection tangent, BaseDirection normal, double tolerance) : this(tolerance)
        {
            origin = new Point3D(point);
            axisZ = tangent.NormalizedVector();
            axisY = normal.NormalizedVector();
            axisX = axisY.CrossProduct(axisZ).NormalizedVector();
        }

        public Point3D GetOrigin() => origin;

        public void SetOrigin(BasePoint3D value) => origin = value == null ? null : new Point3D(value);

        public Direction GetAxisX() => axisX;

        public Direction GetAxisY() => axisY;

        public Direction GetAxisZ() => axisZ;

        public void SetAxisX(BaseDirection value) => axisX = value.NormalizedVector();

        public void SetAxisY(BaseDirection value) => axisY = value.NormalizedVector();

        public void SetAxisZ(BaseDirection value) => axisZ = value.NormalizedVector();

        /// <summary>Makes the axes square to the run again: Y from Z and X, then X from Y and Z.</summary>
        public void Normalize()
        {
            axisZ = axisZ.NormalizedVector();
            axisY = axisZ.CrossProduct(axisX).NormalizedVector();
            axisX = axisY.CrossProduct(axisZ).NormalizedVector();
        }

        /// <summary>Turns the section's axes about the run by the angle (degrees).</summary>
        public void SetAngle(double degrees)
        {
            double radians = degrees * Math.PI / 180.0, cos = Math.Cos(radians), sin = Math.Sin(radians);
            Direction x = axisX * cos + axisY * sin;
            Direction y = axisY * cos - axisX * sin;
            axisX = x.NormalizedVector();
            axisY = y.NormalizedVector();
        }

        /// <summary>The angle (degrees) from this frame's X axis to the direction, about the run.</summary>
        public double AngleTo(BaseDirection direction)
        {
            Direction d = direction.NormalizedVector();
            return Math.Atan2(d.DotProduct(axisY), d.DotProduct(axisX)) * 180.0 / Math.PI;
        }

        /// <summary>The frame carried along the arc to its point: turned about the arc's normal by the angle swept.</summary>
        public EdgeFrame MoveAlong(BasePoint3D end, BaseCircleCurve circle)
        {
            Direction normal = circle.Normal.NormalizedVector();
            Direction from = (origin - circle.Center).NormalizedVector(), to = (end - circle.Center).NormalizedVector();
            double angle = Math.Atan2(from.CrossProduct(to).DotProduct(normal), from.DotProduct(to));
            var moved = new EdgeFrame(this) { origin = new Point3D(end) };
            moved.axisX = Turn(axisX, normal, angle);
            moved.axisY = Turn(axisY, normal, angle);
            moved.axisZ = Turn(axisZ, normal, angle);
            return moved;
        }

        /// <summary>The frame at the point turned the least way that takes its run to the direction.</summary>
        public EdgeFrame Turn(BaseDirection direction, BasePoint3D point)
        {
            Direction to = direction.NormalizedVector();
            var turned = new EdgeFrame(this) { origin = new Point3D(point) };
            Direction axis = axisZ.CrossProduct(to);
            double sin = axis.Length, cos = axisZ.DotProduct(to);
            if (sin > 1e-12)
            {
                Direction unit = axis / sin;
                double angle = Math.Atan2(sin, cos);
                turned.axisX = Turn(axisX, unit, angle);
                turned.axisY = Turn(axisY, unit, angle);
            }
            turned.axisZ = to;
            return turned;
        }

        /// <summary>The direction turned about the unit axis by the angle (radians), by Rodrigues' formula.</summary>
        private static Direction Turn(Direction v, Direction axis, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            return (v * cos + axis.CrossProduct(v) * sin + axis * (axis.DotProduct(v) * (1 - cos))).NormalizedVector();
        }
    }
}

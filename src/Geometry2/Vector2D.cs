/*
 * A mutable 2D vector struct with public fields that converts implicitly to and from
 * TFlex.Drawing.Point, so drawing points can be passed wherever a Vector2D is taken and the other
 * way round. Its operators work component by component, a scalar is applied to both components,
 * and Vector2D * Vector2D is the dot product. Every value built through the constructor has
 * components of magnitude at most 1e-09 set to exactly zero, but direct writes to X and Y bypass
 * this. The static helpers compute lengths, distances, angles and rotations, using MathUtil for
 * square roots and range checks.
 */
using System;
using TFlex.Drawing;

namespace Geometry2
{

    public struct Vector2D
    {
        public double X;
        public double Y;

        /// <summary>
        /// Length through the dot-product operator: (3, 4) gives √25 = 5.
        /// </summary>
        public double Length() =>
            Math.Sqrt(
                d: this * this
            );


        public static implicit operator Vector2D(Point point) =>
            new Vector2D(
                    point.X,
                    point.Y
            );

        public static implicit operator Point(Vector2D point) =>
            new Point(
                    point.X,
                    point.Y
            );

        public static Vector2D operator +(Vector2D va, Vector2D vb)
        {
            return
                new Vector2D(
                            va.X + vb.X,
                            va.Y + vb.Y
                );
        }

        /// <summary>
        /// Adds the scalar to both components: (1, 2) + 3 gives (4, 5).
        /// </summary>
        public static Vector2D operator +(Vector2D va, double vb)
        {
            return new Vector2D(
                            va.X + vb,
                            va.Y + vb
            );
        }

        public static Vector2D operator +(double va, Vector2D vb)
        {
            return new Vector2D(
                            vb.X + va,
                            vb.Y + va
            );
        }

        public static Vector2D operator -(Vector2D va, Vector2D vb)
        {
            return new Vector2D(
                            va.X - vb.X,
                            va.Y - vb.Y
            );
        }

        public static Vector2D operator -(Vector2D va, double vb)
        {
            return new Vector2D(
                            va.X - vb,
                            va.Y - vb
            );
        }

        /// <summary>
        /// The scalar is the value each component is subtracted from: 5 − (1, 2) gives (4, 3).
        /// </summary>
        public static Vector2D operator -(double va, Vector2D vb)
        {
            return new Vector2D(va - vb.X,
                            va - vb.Y
            );
        }

        public static Vector2D operator -(Vector2D va)
        {
            return new Vector2D(
                            0d - va.X,
                            0d - va.Y
            );
        }

        /// <summary>
        /// Dot product, the same value Dot returns.
        /// </summary>
        public static double operator *(Vector2D va, Vector2D vb)
        {
            return va.X * vb.X +
                   va.Y * vb.Y;
        }

        public static Vector2D operator *(Vector2D va, double vb)
        {
            return new Vector2D(
                            va.X * vb,
                            va.Y * vb
            );
        }

        public static Vector2D operator *(double va, Vector2D vb)
        {
            return new Vector2D(
                            vb.X * va,
                            vb.Y * va
            );
        }

        public static Vector2D operator /(Vector2D va, double vb)
        {
            return new Vector2D(
                            va.X / vb,
                            va.Y / vb
            );
        }

        /// <summary>
        /// Divides component by component: (6, 8) / (2, 4) gives (3, 2).
        /// </summary>
        public static Vector2D operator /(Vector2D va, Vector2D vb)
        {
            return new Vector2D(
                            va.X / vb.X,
                            va.Y / vb.Y
            );
        }

        public static Vector2D operator /(double va, Vector2D vb)
        {
            return new Vector2D(
                            va / vb.X,
                            va / vb.Y
            );
        }

        /// <summary>
        /// Moves a drawing point by a vector and keeps the Point type.
        /// </summary>
        public static Point operator +(Point va, Vector2D vb)
        {
            return new Point(
                            va.X + vb.X,
                            va.Y + vb.Y
            );
        }

        /// <summary>
        /// Distance as the magnitude of left − right: (4, 6) and (1, 2) are 5 apart.
        /// </summary>
        public static double DistanceBetween(
            Point left,
            Point right
            )
        {
            Vector2D v =
                Subtract(
                    left,
                    right
                );

            return Magnitude(v);

        }

        /// <summary>
        /// Unsigned angle in radians, from 0 to π, taken as the arc cosine of the dot product of
        /// the two unit vectors: (1, 0) and (0, 1) give π/2.
        /// </summary>
        public static double AngleBetween(Vector2D va, Vector2D vb)
        {
            return Math.Acos
            (
                d: Dot(
                    Unit(va),
                    Unit(vb)
                    )
            );
        }

        public static double Angle(Vector2D vector)
        {
            return MathUtil.PolarAngle(
                vector.X,
                vector.Y);
        }

        /// <summary>
        /// Counterclockwise rotation by angle in radians. Like PlaneProjector.RotatePoint, it
        /// writes the fields directly, so tiny results such as cos π/2 are not snapped to zero.
        /// </summary>
        public static Vector2D Rotate(
            Vector2D vector,
            double angle)
        {
            var r = new Vector2D(
                0d,
                0d
            );
            double cosAngle = Math.Cos(angle);
            double sinAngle = Math.Sin(angle);
            r.X = vector.X * cosAngle - vector.Y * sinAngle;
            r.Y = vector.X * sinAngle + vector.Y * cosAngle;
            return r;
        }

        /// <summary>
        /// Rotates about center by shifting center to the origin, rotating, and shifting back: (2,
        /// 1) around (1, 1) by π/2 becomes about (1, 2).
        /// </summary>
        public static Vector2D RotateAround(
            Vector2D vector,
            Point center,
            double angle
            )
        {
            var r = Rotate(
                new Vector2D(
                        0d,
                        0d
                    )
                {
                    X = vector.X - center.X,
                    Y = vector.Y - center.Y
                },
                angle
                );

            r.X += center.X;
            r.Y += center.Y;
            return r;
        }

        public static Vector2D Difference(
            Point va,
            Point vb)
        {
            return Subtract(
                va,
                vb
            );
        }

        /// <summary>
        /// Components with magnitude at most 1e-09 are stored as exactly zero, so 5e-10 becomes 0
        /// while 2e-09 is kept.
        /// </summary>
        public Vector2D(double x, double y)
        {
            X =
                Math.Abs(x) > 1e-09 ?
                x : 0d;
            Y =
                Math.Abs(y) > 1e-09 ?
                y : 0d;
        }

        /// <summary>
        /// Clockwise perpendicular, the same as the static Perpendicular.
        /// </summary>
        public Vector2D Perpendicular() =>
            Perpendicular(this);
        /// <summary>
        /// Calls Length once per component. Both quotients go through the constructor, so tiny
        /// components are snapped.
        /// </summary>
        public Vector2D Normalized() =>
            new Vector2D(
                X / this.Length(),
                Y / this.Length()
            );
        /// <summary>
        /// Copies through the constructor, so unlike a plain struct assignment it snaps components
        /// at or below 1e-09 to zero.
        /// </summary>
        public Vector2D Copy() =>
            new Vector2D(
                X,
                Y
            );

        /// <summary>
        /// Compares the squared length with the squared bounds 1 ± tolerance, which avoids a square
        /// root. With the default tolerance, 1 − double.Epsilon and 1 + double.Epsilon both round
        /// to 1, so both bounds are 1.
        /// </summary>
        public static bool IsUnit(Vector2D vector, double tolerance = double.Epsilon) =>
            MathUtil.IsBetween(
        MathUtil.Square(1 - tolerance),
        SquaredLength(vector),
        MathUtil.Square(1 + tolerance)
            );

        public static double Magnitude(Vector2D vector)
        {
            return MathUtil.Sqrt(
                    SquaredLength(vector)
                );
        }
        public static double Distance(Point left, Point right)
        {
            return MathUtil.Sqrt
            (
                SquaredDistance(left, right)
            );
        }

        public static double SquaredDistance(Point va, Point vb) =>
            SquaredLength(
                Subtract(
                    va,
                    vb
                )
            );

        /// <summary>
        /// Divides by the magnitude only after IsNonZero passes, so the zero vector never reaches
        /// the division.
        /// </summary>
        public static Vector2D Unit(Vector2D v)
        {
            if (!IsNonZero(v))
            {
                return new Vector2D(
                    Double.NaN,
                    Double.NaN
                );
            }

            return v / Magnitude(v);
        }

        public static Vector2D Subtract(
            Point left,
            Point right)
        {
            return new Vector2D(
                    left.X - right.X,
                    left.Y - right.Y
            );
        }

        public static bool WithinBounds(Vector2D lower, Vector2D value, Vector2D upper)
        {
            return MathUtil.IsBetween(
                    lower.X,
                    value.X,
                    upper.X
                ) &&
                MathUtil.IsBetween
                (
                    lower.Y,
                    value.Y,
                    upper.Y
                );
        }
        /// <summary>
        /// Z component of the 3D cross product. It is positive when vb turns counterclockwise from
        /// va; (1, 0) and (0, 1) give 1.
        /// </summary>
        public static double Cross(Vector2D va, Vector2D vb)
        {
            return va.X *
                   vb.Y -
                   va.Y *
                   vb.X;
        }

        public static double Dot(Vector2D va, Vector2D vb)
        {
            return va.X * vb.X +
                    va.Y * vb.Y;
        }

        public static double SquaredLength(Vector2D vector) =>
            Dot(
                vector,
                vector
            );

        /// <summary>
        /// A zero vector, and a squared length that overflows past double.MaxValue, both lie
        /// outside the range checked from double.Epsilon to double.MaxValue.
        /// </summary>
        public static bool IsNonZero(Vector2D vector)
        {
            return MathUtil.IsBetween(
                Double.Epsilon,
                SquaredLength(vector),
                Double.MaxValue);
        }

        /// <summary>
        /// Rotates by −90 degrees (clockwise): (1, 0) gives (0, −1), while PerpendicularCcw gives
        /// (0, 1).
        /// </summary>
        public static Vector2D Perpendicular(Vector2D vector) =>
            new Vector2D(
                vector.Y,
                0 - vector.X
            );

        public static Vector2D PerpendicularCcw(Vector2D vector) =>
            new Vector2D(
                0 - vector.Y,
                vector.X
            );
        public static bool IsFinite(Point point)
        {
            return MathUtil.IsFinite(
                            point.X
                ) &&
                    MathUtil.IsFinite
                    (
                            point.Y
                        );
        }

        /// <summary>
        /// Component-wise minimum. Together with Max it gives the corners of a bounding box: (1, 5)
        /// and (3, 2) give (1, 2) and (3, 5).
        /// </summary>
        public static Point Min(Point left, Point right)
            => new Point(
                    Math.Min(left.X,
                            right.X
                    ),
                    Math.Min(left.Y,
                            right.Y
                    )
            );

        public static Point Max(Point left, Point right)
            => new Point(
                    Math.Max(left.X,
                            right.X
                    ),
                    Math.Max(left.Y,
                            right.Y
                    )
            );


        /// <summary>
        /// Rescales while keeping the direction: (3, 4) with length 10 uses the factor 10/5 = 2 and
        /// gives (6, 8).
        /// </summary>
        public static Vector2D ScaleToLength(
            Vector2D vector,
            double length
            ) =>
            vector * (length / Magnitude(vector));
    }
}

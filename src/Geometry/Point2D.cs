/*
 * Defines value types for plane points and vectors: subtracting two points yields a Vector2D, and
 * adding a vector to a point yields a point. Vector2D supplies length, dot and cross products,
 * scaling, normalization and rotation. Conversions link Point2D with TFlex.Drawing.Point and
 * System.Drawing.Point.
 */
namespace Geometry
{
    public struct Point2D
    {
        private double _X;
        private double _Y;

        public double X { get => _X; set => _X = value; }
        public double Y { get => _Y; set => _Y = value; }

        public Point2D(double X, double Y) : this()
        {
            this.X = X;
            this.Y = Y;
        }

        public Point2D(Point2D p) : this()
        {
            this.X = p.X;
            this.Y = p.Y;
        }

        public static implicit operator TFlex.Drawing.Point(Point2D p)
        {
            return new TFlex.Drawing.Point() { X = p.X, Y = p.Y };
        }

        /// <summary>A page point as a plane point (046's grating outline reads its projected points so).</summary>
        public static explicit operator Point2D(TFlex.Drawing.Point p) => new Point2D(p.X, p.Y);

        /// <summary>
        /// Each coordinate is cast to int, which truncates toward zero, so (2.7, -1.5) becomes (2,
        /// -1).
        /// </summary>
        public static implicit operator System.Drawing.Point(Point2D p)
        {
            Point2D loc = new Point2D();
            loc.X = p.X;
            loc.Y = p.Y;

            return new System.Drawing.Point((int)loc.X, (int)loc.Y);
        }

        public static Vector2D operator -(Point2D left, Point2D right)
        {
            return new Vector2D(left.X - right.X, left.Y - right.Y);
        }

        public static Point2D operator +(Point2D left, Vector2D right)
        {
            return new Point2D(left.X + right.X, left.Y + right.Y);
        }

        /// <summary>
        /// Scales both coordinates, which amounts to scaling about (0, 0).
        /// </summary>
        public static Point2D operator *(Point2D p1, double val)
        {
            return new Point2D(p1.X * val, p1.Y * val);
        }

        public double DistanceTo(Point2D p)
        {
            return (p - this).Length;
        }

        /// <summary>
        /// Rotates by theta radians about center, using Vector2D.Rotate.
        /// </summary>
        public Point2D RotateAround(Point2D center, double theta)
        {
            Vector2D direction = (this - center).Rotate(theta);
            return center + direction;
        }

        /// <summary>
        /// Compares coordinates exactly with no tolerance, so points that differ only by rounding
        /// are unequal; Equals relies on this operator.
        /// </summary>
        public static bool operator ==(Point2D left, Point2D right)
        {
            return left.X == right.X && left.Y == right.Y;
        }

        public static bool operator !=(Point2D left, Point2D right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            if (obj is Point2D)
            {
                Point2D right = (Point2D)obj;
                return this == right;
            }

            return false;
        }
    }

    public struct Vector2D
    {
        private double _X;
        private double _Y;

        public double X { get => _X; set => _X = value; }
        public double Y { get => _Y; set => _Y = value; }

        public double Length => System.Math.Sqrt(this.X * this.X + this.Y * this.Y);

        /// <summary>
        /// Y divided by X; a vertical vector yields an infinity, and the zero vector yields NaN,
        /// since double division does not throw.
        /// </summary>
        public double Slope => Y / X;

        public Vector2D(double X, double Y) : this()
        {
            this.X = X;
            this.Y = Y;
        }

        public Vector2D(Vector2D v) : this()
        {
            this.X = v.X;
            this.Y = v.Y;
        }

        public static Vector2D operator *(Vector2D v, double k)
        {
            return new Vector2D(v.X * k, v.Y * k);
        }

        public static Vector2D operator *(double k, Vector2D v)
        {
            return v * k;
        }

        /// <summary>
        /// Multiplies by the reciprocal, so k = 0 gives infinite or NaN components.
        /// </summary>
        public static Vector2D operator /(Vector2D v, double k)
        {
            return v * (1.0 / k);
        }

        /// <summary>
        /// Dot product; for two unit vectors it is the cosine of the angle between them, which
        /// Contains and IsOnLine rely on.
        /// </summary>
        public static double operator *(Vector2D v0, Vector2D v1)
        {
            return v0.X * v1.X + v0.Y * v1.Y;
        }

        public static Vector2D operator +(Vector2D v0, Vector2D v1)
        {
            return new Vector2D(v0.X + v1.X, v0.Y + v1.Y);
        }

        public static Vector2D operator -(Vector2D v0, Vector2D v1)
        {
            return new Vector2D(v0.X - v1.X, v0.Y - v1.Y);
        }

        /// <summary>
        /// A zero-length vector yields NaN components because 0/0 in double arithmetic is NaN.
        /// </summary>
        public Vector2D Normalized()
        {
            double l = this.Length;
            return new Vector2D(X / l, Y / l);
        }

        /// <summary>
        /// Standard rotation by theta radians, where a positive theta turns counterclockwise when Y
        /// points up. Example: (1, 0) rotated by π/2 gives about (0, 1).
        /// </summary>
        public Vector2D Rotate(double theta)
        {
            Vector2D v = new Vector2D();

            double cos = System.Math.Cos(theta);
            double sin = System.Math.Sin(theta);

            v.X = X * cos - Y * sin;
            v.Y = X * sin + Y * cos;

            return v;
        }

        /// <summary>
        /// Treats this vector as a point, rotates it and the origin about center by s, and returns
        /// their difference; the center cancels, so the result equals Rotate(s) up to rounding.
        /// </summary>
        public Vector2D ChordBetween(Point2D center, double s)
        {
            Vector2D v0 = new Vector2D(X - center.X, Y - center.Y);
            Vector2D v1 = new Point2D(0, 0) - center;
            Vector2D v0Rot = v0.Rotate(s);
            Vector2D v1Rot = v1.Rotate(s);
            Point2D p0Rot = center + v0Rot;
            Point2D p1Rot = center + v1Rot;
            Vector2D nv = p0Rot - p1Rot;
            return nv;
        }

        /// <summary>
        /// A quarter turn counterclockwise: (x, y) becomes (-y, x).
        /// </summary>
        public Vector2D Perpendicular()
        {
            return new Vector2D(0 - Y, X);
        }

        /// <summary>
        /// The Z component of the 3D cross product; it is positive when v2 lies counterclockwise
        /// from this vector and zero when the two are parallel.
        /// </summary>
        public double Cross(Vector2D v2)
        {
            return (X * v2.Y) - (Y * v2.X);
        }
    }
}

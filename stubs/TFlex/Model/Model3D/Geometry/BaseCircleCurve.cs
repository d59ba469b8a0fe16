// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>
    /// A circle: centre, normal, radius and the direction of parameter 0; parameter t is the angle in radians,
    /// counter-clockwise about the normal.
    /// </summary>
    public class BaseCircleCurve : Curve
    {
        public BaseCircleCurve(double radius, BasePoint3D center, BaseDirection normal, BaseDirection xDirection)
        {
            Radius = radius;
            Center = new Point3D(center);
            Normal = normal.NormalizedVector();
            XDirection = xDirection.NormalizedVector();
        }

        public double Radius { get; }

        public Point3D Center { get; }

        public Direction Normal { get; }

        public Direction XDirection { get; }

        public Direction YDirection => Normal.CrossProduct(XDirection);

        /// <summary>The circle's semi-axis: where its angle is 0 (its X direction).</summary>
        public Direction SemiAxis => XDirection;

        public override Point3D Eval(double t)
        {
            Direction y = YDirection;
            double c = Math.Cos(t) * Radius, s = Math.Sin(t) * Radius;
            return new Point3D(Center.X + XDirection.X * c + y.X * s, Center.Y + XDirection.Y * c + y.Y * s, Center.Z + XDirection.Z * c + y.Z * s);
        }

        public override Direction Tangent(double t)
        {
            Direction y = YDirection;
            return new Direction(-XDirection.X * Math.Sin(t) + y.X * Math.Cos(t), -XDirection.Y * Math.Sin(t) + y.Y * Math.Cos(t), -XDirection.Z * Math.Sin(t) + y.Z * Math.Cos(t));
        }
    }
}

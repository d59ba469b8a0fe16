// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A straight line, parametrised by the distance along its unit direction from its origin.</summary>
    public class BaseLineCurve : Curve
    {
        public BaseLineCurve(BaseAxis axis) { Line = new Axis(axis.Origin, axis.Direction.NormalizedVector()); }

        public Axis Line { get; }

        public override Point3D Eval(double t) => new Point3D(Line.Origin.X + Line.Direction.X * t, Line.Origin.Y + Line.Direction.Y * t, Line.Origin.Z + Line.Direction.Z * t);

        public override Direction Tangent(double t) => new Direction(Line.Direction);
    }
}

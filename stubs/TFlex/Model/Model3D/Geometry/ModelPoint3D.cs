using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A point in model space.</summary>
    public class ModelPoint3D : Geometry
    {
        public ModelPoint3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        protected ModelPoint3D() { }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
        public Object3D Owner { get; set; }
    
        /// <summary>True when the point has coordinates (it is not an empty point).</summary>
        public bool Valid => !double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z);

        public double Distance(ModelPoint3D other)
        {
            double dx = X - other.X, dy = Y - other.Y, dz = Z - other.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static Direction operator -(ModelPoint3D a, ModelPoint3D b) => new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3D operator +(ModelPoint3D a, BaseDirection d) => new Point3D(a.X + d.X, a.Y + d.Y, a.Z + d.Z);
}
}

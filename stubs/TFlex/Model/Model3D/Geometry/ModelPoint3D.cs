using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A point in model space.</summary>
    public class ModelPoint3D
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
        public ModelObject Reference { get; set; }
    
        public double Distance(ModelPoint3D other)
        {
            double dx = X - other.X, dy = Y - other.Y, dz = Z - other.Z;
            return System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
}
}

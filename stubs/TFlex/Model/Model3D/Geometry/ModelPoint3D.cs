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

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelPoint3D : Point3D
    {
    }
}

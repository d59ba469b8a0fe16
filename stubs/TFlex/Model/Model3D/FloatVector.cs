// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A point or vector of the host's display, in single precision.</summary>
    public class FloatVector
    {
        public float x;
        public float y;
        public float z;

        public FloatVector() { }

        public FloatVector(BasePoint3D point) : this((float)point.X, (float)point.Y, (float)point.Z) { }

        public FloatVector(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float X;
        public float Y;
        public float Z;

        public static explicit operator FloatVector(BasePoint3D point) => new FloatVector(point);
    }
}

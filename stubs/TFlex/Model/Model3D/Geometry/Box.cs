// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class Box : BaseBox
    {
        public Box(BasePoint3D minimum, BasePoint3D maximum)
        {
            Minimum = new Point3D(minimum);
            Maximum = new Point3D(maximum);
        }
    }
}

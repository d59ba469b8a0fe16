// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model2D
{
    public class EllipseGeometry : ObjectGeometry
    {
    }
}

// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model2D
{
    public enum ObjectGeometryType
    {
        Line,
        Circle,
        CircleArc,
        Ellipse,
        EllipseArc,
        Arc
    }
}

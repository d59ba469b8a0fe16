// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public enum ObjectType
    {
        None,
        Edge,
        Operation,
        Fragment3D,
        Topol,
    }
}

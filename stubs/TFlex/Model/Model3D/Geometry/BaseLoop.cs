// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseLoop : ModelTopol
    {
        /// <summary>The loop's edges in order.</summary>
        public BaseEdge[] Edges { get; set; }
    
        public LoopType LoopType { get; set; }
    }
}

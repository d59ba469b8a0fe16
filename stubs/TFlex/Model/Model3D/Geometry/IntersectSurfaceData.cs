// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class IntersectSurfaceData
    {
    
        /// <summary>The curves where the surfaces meet; empty when they do not meet.</summary>
        public CurveData.Intersection[] Curves { get; set; } = new CurveData.Intersection[0];

        /// <summary>The curve part of the result.</summary>
        public class CurveData
        {
            /// <summary>One curve of the intersection with its parameter range.</summary>
            public class Intersection
            {
                public BaseCurve Curve { get; set; }

                public BaseInterval Interval { get; set; }
            }
        }
}
}

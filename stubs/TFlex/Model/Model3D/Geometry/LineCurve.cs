// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class LineCurve : BaseLineCurve
    {
        public LineCurve(BaseAxis axis) : base(axis) { }

        public LineCurve(BaseAxis axis, BaseInterval interval) : base(axis) { madeFor = new Interval(interval.Start, interval.End); }

        /// <summary>The part of the line the curve was made for (kept; the host's Interval names the method of BaseCurve).</summary>
        private readonly Interval madeFor;
    }
}

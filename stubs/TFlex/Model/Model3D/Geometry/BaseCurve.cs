// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A parametric curve of model geometry.</summary>
    public class BaseCurve
    {
        /// <summary>The point at the parameter; a plain curve has none.</summary>
        public virtual Point3D Eval(double t) => null;

        /// <summary>The unit tangent at the parameter; a plain curve has none.</summary>
        public virtual Direction Tangent(double t) => null;

        /// <summary>The curve's length over the parameter range, summed over 64 chords of Eval; 0 when the curve has no points.</summary>
        public virtual double Length(BaseInterval interval)
        {
            double length = 0.0;
            Point3D previous = Eval(interval.Start);
            for (int i = 1; i <= 64 && previous != null; i++)
            {
                Point3D next = Eval(interval.Start + (interval.End - interval.Start) * i / 64.0);
                length += previous.Distance(next);
                previous = next;
            }
            return length;
        }
    }
}

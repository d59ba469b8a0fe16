// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class Surface : BaseSurface
    {

        /// <summary>The surface swept by turning the profile about the axis over the angle range; it keeps what it was made from.</summary>
        public static Surface CreateSpin(BaseCurve profile, BaseAxis axis, bool bounded, bool sameSense, BaseInterval angles)
        {
            return new Surface { SpinProfile = profile, SpinAxis = axis, SpinAngles = angles };
        }

        public BaseCurve SpinProfile { get; private set; }

        public BaseAxis SpinAxis { get; private set; }

        public BaseInterval SpinAngles { get; private set; }
    }
}

using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The surface of a face.</summary>
    public class BaseSurface
    {

        /// <summary>Where the curve over the interval meets the surface; a plain surface has no points, so null.</summary>
        public virtual IntersectCurveSurfaceData IntersectCurve(BaseCurve curve, BaseInterval interval, bool bounded = true) => null;

        /// <summary>The UV of the point on the surface; a plain surface has no parameters.</summary>
        public virtual UV Parameterize2(BasePoint3D point) => new UV();

        /// <summary>Where the two surfaces meet; a plain surface has none, so null.</summary>
        public virtual IntersectSurfaceData IntersectSurface(BaseSurface other) => null;

        /// <summary>Where the two surfaces meet, within the boxes and parameter ranges given; worked out as the plain form.</summary>
        public IntersectSurfaceData IntersectSurface(BaseSurface other, bool useBox, BaseBox box, bool useOwnRange, UVBox ownRange, bool useOtherRange, UVBox otherRange, bool usePoint, Point3D point) => IntersectSurface(other);
    }
}

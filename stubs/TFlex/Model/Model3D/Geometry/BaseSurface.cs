using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The surface of a face.</summary>
    public class BaseSurface : Geometry
    {

        /// <summary>Where the curve over the interval meets the surface; a plain surface has no points, so null.</summary>
        public virtual IntersectCurveSurfaceData IntersectCurve(BaseCurve curve, BaseInterval interval, bool bounded = true) => null;

        /// <summary>Where the curve meets the surface, keeping only points inside the box when one is given.</summary>
        public IntersectCurveSurfaceData IntersectCurve(BaseCurve curve, BaseInterval interval, bool bounded, BaseBox box)
        {
            IntersectCurveSurfaceData all = IntersectCurve(curve, interval, bounded);
            if (all == null || box == null)
            {
                return all;
            }
            IntersectCurveSurfaceData inside = new IntersectCurveSurfaceData();
            for (uint i = 0; i < all.Length; i++)
            {
                Point3D p = all[i].Coord;
                if (p.X >= box.Minimum.X && p.X <= box.Maximum.X && p.Y >= box.Minimum.Y && p.Y <= box.Maximum.Y && p.Z >= box.Minimum.Z && p.Z <= box.Maximum.Z)
                {
                    inside.Add(all[i]);
                }
            }
            return inside.Length == 0 ? null : inside;
        }

        /// <summary>The UV of the point on the surface; a plain surface has no parameters.</summary>
        public virtual UV Parameterize2(BasePoint3D point) => new UV();

        /// <summary>Where the two surfaces meet; a plain surface has none, so null.</summary>
        public virtual IntersectSurfaceData IntersectSurface(BaseSurface other) => null;

        /// <summary>The object the surface was taken from (a face's reference, for one).</summary>
        public Object3D Owner { get; set; }

        /// <summary>Where the two surfaces meet, within the boxes and parameter ranges given; worked out as the plain form.</summary>
        public IntersectSurfaceData IntersectSurface(BaseSurface other, bool useBox, BaseBox box, bool useOwnRange, UVBox ownRange, bool useOtherRange, UVBox otherRange, bool usePoint, Point3D point) => IntersectSurface(other);

        /// <summary>The normal of the surface at the parameters; a plain surface has none.</summary>
        public virtual BaseDirection Normal(UV uv) => null;

        /// <summary>The UV of the point on the surface (the same as Parameterize2).</summary>
        public UV Parameterize(BasePoint3D point) => Parameterize2(point);

        /// <summary>The point of the surface at the UV; a plain surface has no points, so null.</summary>
        public virtual Point3D Eval(UV uv) => null;

        /// <summary>The first principal direction of the surface at the UV; a plain surface has none, so null.</summary>
        public virtual Direction PrincipalDirection1(UV uv) => null;

        /// <summary>The second principal direction at the parameters; a plain surface has none.</summary>
        public virtual Direction PrincipalDirection2(UV uv) => null;
    }
}

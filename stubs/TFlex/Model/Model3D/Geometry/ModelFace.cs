// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelFace : BaseFace
    {
        public FaceGeometry Geometry { get; } = new FaceGeometry();

        public override BaseSurface Surface { get; set; }

        /// <summary>Where the curve between the two parameters meets the face; the stand-in has no kernel, so nowhere.</summary>
        public FaceCurveIntersectionData IntersectCurve(BaseCurve curve, double start, double end) => new FaceCurveIntersectionData();

        /// <summary>The body the face lies on.</summary>
        public ModelBody Body { get; set; }

        /// <summary>The face's vertices in order round its outline.</summary>
        public BaseVertex[] Vertices { get; set; } = new BaseVertex[0];

        /// <summary>The face's edges in order round its outline.</summary>
        public BaseEdges Edges { get; set; } = new BaseEdges();

        /// <summary>The point of the face nearest to the given one: its foot on a planar face; null on other faces.</summary>
        public Point3D RangePoint(BasePoint3D point)
        {
            BasePlaneSurface plane = (Surface ?? Geometry.Surface) as BasePlaneSurface;
            return plane?.Plane.PointProjection(point);
        }
    
        /// <summary>The parameter range of the face's surface; null when none is known (the whole surface).</summary>
        public UVBox UVBox { get; set; }

        /// <summary>Intersects the face's surface with another surface (see BaseSurface.IntersectSurface).</summary>
        public IntersectSurfaceData IntersectSurface(BaseSurface other, bool useBox, BaseBox box, bool useOwnRange, UVBox ownRange, bool useOtherRange, UVBox otherRange, bool usePoint, BasePoint3D point) =>
            (Surface ?? Geometry.Surface)?.IntersectSurface(other, useBox, box, useOwnRange, ownRange, useOtherRange, otherRange, usePoint, point as Point3D);

        private static int lastIdentify;

        /// <summary>The face's identifier, the same on every copy of the body.</summary>
        public int Identify { get; set; } = ++lastIdentify;
}
}

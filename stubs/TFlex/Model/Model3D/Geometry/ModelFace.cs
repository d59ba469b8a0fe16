// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelFace : BaseFace
    {
        public FaceGeometry Geometry { get; } = new FaceGeometry();

        public BaseSurface Surface { get; set; }

        /// <summary>Where the curve between the two parameters meets the face; the stand-in has no kernel, so nowhere.</summary>
        public FaceCurveIntersectionData IntersectCurve(BaseCurve curve, double start, double end) => new FaceCurveIntersectionData();
    }
}

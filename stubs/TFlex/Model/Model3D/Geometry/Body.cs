// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A body built from geometry; from four corner points, a flat sheet of one face on their plane.</summary>
    public class Body : BaseBody
    {
        public Body(BasePoint3D p1, BasePoint3D p2, BasePoint3D p3, BasePoint3D p4)
        {
            Direction x = (p2 - p1).NormalizedVector();
            Direction normal = x.CrossProduct(p4 - p1).NormalizedVector();
            Faces.Add(new ModelFace { Surface = new BasePlaneSurface(new BasePlane(new Point3D(p1), normal, x)) });
            corners = new[] { p1, p2, p3, p4 };
        }


        /// <summary>A body made by the stand-in's generators.</summary>
        internal Body()
        {
        }

        private readonly BasePoint3D[] corners = new BasePoint3D[0];

        /// <summary>A body a generator made for a plug-in's operation, known by its points.</summary>
        internal Body(IEnumerable<BasePoint3D> points)
        {
            corners = new List<BasePoint3D>(points).ToArray();
        }

        /// <summary>The points the body is known by.</summary>
        internal IReadOnlyList<BasePoint3D> Points => corners;

        /// <summary>A body of the one face.</summary>
        public Body(BaseFace face)
        {
            if (face is ModelFace modelFace)
                Faces.Add(modelFace);
        }

        protected override IEnumerable<BasePoint3D> KnownPoints() => corners;
    }
}

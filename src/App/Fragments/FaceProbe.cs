/*
 * Answers point queries against a single face. Curve intersections come from the face's surface,
 * and extreme points come from a temporary body built from the face.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Model.Processing;

namespace App.Fragments
{
    [Obfuscation(Exclude = false)]
    public class FaceProbe : IPointSolver
    {
        public FaceProbe(BaseFace face)
        {
            this.face = face;
        }
        /// <summary>
        /// Returns null unless the reference's topology is a face. Otherwise it wraps the face
        /// obtained through a fresh reference created from that topology.
        /// </summary>
        public static FaceProbe WrapTopolFace(TopolReference reference)
        {
            if (reference.Topol is BaseFace)
            {
                return new FaceProbe(reference.Topol.CreateReference().Topol as BaseFace);
            }
            return null;
        }
        public Point3D[] IntersectCurve(BaseCurve curve, BaseInterval inteval)
        {
            List<Point3D> list = new List<Point3D>();
            // The intersection is computed against the face's underlying surface. A null result or
            // a zero-length result yields an empty array.
            IntersectCurveSurfaceData data = face.Surface.IntersectCurve(curve, inteval, false, null);
            if ((data != null) && (data.Length > 0))
            {
                // The index is unsigned to match the Length type of the intersection data; each
                // entry's Coord becomes a new Point3D.
                for (uint i = 0; i < data.Length; i++)
                {
                    list.Add(new Point3D(data[i].Coord));
                }
            }
            return list.ToArray();
        }
        public Point3D FindExtremePoint(BaseDirection directionX, BaseDirection directionY, BaseDirection directionZ)
        {
            // A new Body is built around the face on every call, and the extreme search runs on
            // that body.
            return new Body(face).FindExtreme(directionX, directionY, directionZ);
        }

        private BaseFace face;
    }

}

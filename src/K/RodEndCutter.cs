/*
 * Trims rods where they meet cutting geometry, or at the mitre plane of a joint between two rods.
 * The document overload gathers planes and faces once from all the given rods and hands the same
 * sets to the per-rod overload for each rod. Per rod, the nearest plane cut at each end is found
 * first, then applied, then every face cut is added, and the rod is regenerated last.
 */
using System.Collections.Generic;
using System.Linq;
using f;
using G;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using a;

namespace K
{
    public static class RodEndCutter
    {
        public static void CutEnds(Document document, IEnumerable<Rod> rods, double distance, bool flag)
        {
            // An array input is reused as is; any other sequence is materialized so it is
            // enumerated only once here.
            var items = (rods as Rod[]) ?? rods.ToArray();
            var objects = items.Select(item => item.C()).ToArray();
            var planes = global::a.CuttingSurfaces.Planes(objects, document).ToArray();
            var faces = global::a.CuttingSurfaces.Faces(objects).ToArray();
            foreach (var item in items)
            {
                CutEnds(item, planes, distance, faces, flag);
            }
        }
        public static void CutEnds(Rod rod, IEnumerable<BasePlane> planes, double distance, IEnumerable<BaseFace> faces, bool flag)
        {
            // Materialized because the planes are searched twice, once for each end.
            var planeArray = planes.ToArray();
            // Both end cuts are computed before either is applied to the rod.
            var startCut = rod.GetNearestPlaneCut(planeArray, distance, RodEnd.A);
            var endCut = rod.GetNearestPlaneCut(planeArray, distance, RodEnd.B);
            if (startCut != null)
            {
                rod.Regenerate(false);
                rod.A(startCut, distance);
            }
            if (endCut != null)
            {
                rod.A(endCut, distance);
            }
            // Face cuts are added whether or not any plane cut was found, and the regeneration
            // below runs even when nothing changed.
            foreach (var face in faces)
            {
                rod.AddFaceCut(face, flag, distance);
            }
            rod.Regenerate(false);
        }
        public static void CutAtJoint(Rod first, Rod second, double distance, bool alternate = false)
        {
            var joint = G.GC.GetJoint(first, second);
            // Without a joint or mitre plane, neither rod is changed.
            if (joint != null && joint.GetMitrePlane() != null && joint.GetMitrePlane() != null)
            {
                RodCut firstCut;
                RodCut secondCut;
                // Both rods always use the same plane and joint point, so their cuts are taken
                // from one shared surface.
                if (alternate)
                {
                    firstCut = first.GetPlaneCut(joint.GetMirroredPlane(), RodEnd.c, distance, joint.GetPoint());
                    secondCut = second.GetPlaneCut(joint.GetMirroredPlane(), RodEnd.c, distance, joint.GetPoint());
                }
                else
                {
                    firstCut = first.GetPlaneCut(joint.GetMitrePlane(), RodEnd.c, distance, joint.GetPoint());
                    secondCut = second.GetPlaneCut(joint.GetMitrePlane(), RodEnd.c, distance, joint.GetPoint());
                }
                first.A(firstCut, distance);
                second.A(secondCut, distance);
                first.Regenerate(false);
                second.Regenerate(false);
            }
        }
    }
}

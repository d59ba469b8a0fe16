/*
 * Each method passes its arguments straight to an Attachments.ReferenceFinder member and returns
 * that result unchanged; no state is kept.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace OperationTools
{
    /// <summary>The bolted-connection command's names of 018's Attachments.ReferenceFinder (its twin).</summary>
    public static class GeometryFactory
    {
        /// <summary>
        /// The found object is cast with as, so one that is not an Object3D comes back as null
        /// rather than throwing.
        /// </summary>
        public static Object3D GetObject3D(Document document, ulong id) => Attachments.ReferenceFinder.a(document, id) as Object3D;

        /// <summary>
        /// This and IsValidEdgeReference take identical arguments but call differently named
        /// members, so swapping them changes which check runs.
        /// </summary>
        public static bool IsValidReference(TopolReference reference, double tolerance) => Attachments.ReferenceFinder.A(reference, tolerance);

        public static bool IsValidEdgeReference(TopolReference reference, double tolerance) => Attachments.ReferenceFinder.a(reference, tolerance);

        public static ModelObject FindReference(Fragment3D fragment, string name) => Attachments.ReferenceFinder.C(fragment, name);

        public static ModelFace FindFace(Operation operation, BasePoint3D point, BaseDirection normal) => Attachments.ReferenceFinder.A(operation, point, normal);
    }
}

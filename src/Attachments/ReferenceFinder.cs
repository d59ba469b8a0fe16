using System;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Attachments
{
    /// <summary>
    /// Finds what a bolted connection is bound to: a fragment's reference object by name, an operation's face at a
    /// point, an object by id, and checks that a face or edge reference still resolves.
    /// </summary>
    public static class ReferenceFinder
    {
        /// <summary>
        /// The plane face of the operation's solid that the point lies on (within 1E-05); with a normal, only a face
        /// whose plane is perpendicular to it counts. The nearest such face, or null.
        /// </summary>
        public static ModelFace A(Operation operation, BasePoint3D point, BaseDirection normal)
        {
            if (operation == null || point == null || operation.Geometry?.Solid == null)
            {
                return null;
            }
            ModelFace found = null;
            double nearest = 1E-05;
            foreach (ModelBody body in operation.Geometry.Solid)
            {
                foreach (ModelFace face in body.Faces)
                {
                    PlaneSurface surface = face?.Surface as PlaneSurface;
                    if (surface == null)
                    {
                        continue;
                    }
                    if (normal != null && Math.Abs(Math.Abs(surface.Plane.Normal.NormalizedVector() * normal.NormalizedVector()) - 1.0) > 1E-05)
                    {
                        continue;
                    }
                    double distance = surface.Plane.PointProjection(point).Distance(point);
                    if (distance <= nearest)
                    {
                        nearest = distance;
                        found = face;
                    }
                }
            }
            return found;
        }

        /// <summary>The fragment's reference object of that name (original or display name), or null.</summary>
        public static ModelObject C(Fragment3D fragment, string name)
        {
            return fragment?.Reference.OfType<ModelObject>().FirstOrDefault(item =>
                (item as ReferenceNode3D)?.OriginalName == name || item.Name == name || item.DisplayName == name);
        }

        /// <summary>The object of that id in the document, or null.</summary>
        public static ModelObject a(Document document, ulong id) => document.GetObjectById((ObjectId)id);

        /// <summary>
        /// Whether a face reference still resolves: its topology is a face that lies on a body, and the body holds a face at
        /// its place within the tolerance (the face itself, or a face on the same plane).
        /// </summary>
        public static bool A(TopolReference reference, double tolerance)
        {
            if (!(reference?.Topol is ModelFace face) || face.Body == null)
            {
                return false;
            }
            BasePlane plane = PlaneOf(face);
            return face.Body.Faces.Any(other => other == face || plane != null && PlaneOf(other) is BasePlane found
                && Math.Abs(Math.Abs(found.Normal.NormalizedVector() * plane.Normal.NormalizedVector()) - 1.0) <= tolerance
                && plane.PointProjection(found.Origin).Distance(found.Origin) <= tolerance);
        }

        private static BasePlane PlaneOf(ModelFace face) => face.Geometry.Plane ?? ((face.Surface ?? face.Geometry.Surface) as BasePlaneSurface)?.Plane;

        /// <summary>Whether an edge reference still resolves: its topology is an edge.</summary>
        public static bool a(TopolReference reference, double tolerance)
        {
            return reference?.Topol is ModelEdge;
        }
    }
}

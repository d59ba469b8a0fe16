using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// What rods are cut against: the planes of the work planes among the objects given, and the faces of the
    /// objects' bodies.
    /// </summary>
    public static class CuttingSurfaces
    {
        public static IEnumerable<BasePlane> Planes(ModelObject[] objects, Document document)
        {
            return objects.OfType<Workplane>().Select(w => w.Geometry.Plane).Where(p => p != null);
        }

        public static IEnumerable<BaseFace> Faces(ModelObject[] objects)
        {
            foreach (ThickenExtrusion extrusion in objects.OfType<ThickenExtrusion>())
            {
                if (!(extrusion.Geometry.ContourSheet is ModelBodies bodies))
                    continue;
                for (int i = 0; i < bodies.Count; i++)
                {
                    foreach (ModelFace face in bodies[i].Faces)
                    {
                        face.Owner = face.Owner ?? extrusion;
                        yield return face;
                    }
                }
            }
        }
    }
}

using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// What a stair pick command makes of a picked object: FindInDocument(object,
    /// document) is the object as the document holds it (null when it is not one of the document's); CanFill(object, node,
    /// coordinateSystem[, point]) tells whether it may fill a side that takes nodes, coordinate systems or other
    /// points (the pick's filters: nodes and points for the placement, a coordinate system for the other side).
    /// </summary>
    internal static class ObjectResolver
    {
        public static ModelObject FindInDocument(ModelObject modelObject, Document document)
        {
            if (modelObject == null || document == null)
                return null;
            return modelObject.Document == document ? modelObject : null;
        }

        public static bool CanFill(ModelObject modelObject, bool node, bool coordinateSystem, bool point = false)
        {
            if (modelObject is Node3D)
                return node || point;
            if (modelObject is LCS)
                return coordinateSystem;
            return point && modelObject is Object3D;
        }
    }
}

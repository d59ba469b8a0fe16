using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace e
{
    /// <summary>
    /// The kind of geometry an object type of the selection filters stands for: a topology element type has one,
    /// any other type none, and the geometry kind gives its object type back.
    /// </summary>
    public static class ObjectKindResolver
    {
        public static GeometryType A(ObjectType objectType)
        {
            return objectType == ObjectType.Edge ? GeometryType.Edge : GeometryType.None;
        }

        public static GeometryType GetGeometryType(this ObjectType objectType) => A(objectType);

        public static ObjectType ToObjectType(this GeometryType geometryType)
        {
            return geometryType == GeometryType.Edge ? ObjectType.Edge : ObjectType.None;
        }
    }
}

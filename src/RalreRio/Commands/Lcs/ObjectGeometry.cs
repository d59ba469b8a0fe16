using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// The point an object gives a beam in the placement command: a node's point,
    /// a coordinate system's origin, a vertex's point; the point's owner is the object. Null for any other object.
    /// </summary>
    public static class ObjectGeometry
    {
        public static BasePoint3D GetBasePoint(Object3D modelObject)
        {
            BasePoint3D point = null;
            if (modelObject is Node3D node)
                point = node.Geometry.Point;
            else if (modelObject is LCS lcs)
                point = lcs.Geometry.Origin;
            else if (modelObject is TopolReference reference && reference.Topol is ModelVertex vertex && vertex.Geometry?.Point != null)
                point = new BasePoint3D(vertex.Geometry.Point.X, vertex.Geometry.Point.Y, vertex.Geometry.Point.Z);
            if (point != null && point.Owner == null)
                point.Owner = modelObject;
            return point;
        }
    }
}

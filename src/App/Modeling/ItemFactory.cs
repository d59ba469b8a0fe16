using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using j;

namespace App.Modeling
{
    /// <summary>
    /// The stair command's and tabs' lookups: A/FindEntity a catalogue element by its id (057's ConnectorFactory.Find
    /// over the model context), GetOriginPoint the point a base pick stands for (a node's point, an LCS's origin, a
    /// point itself), IsPlanar whether a pick is a flat face (a reference to a face whose surface is a plane).
    /// </summary>
    internal static class ItemFactory
    {
        public static ElementHandle A(string id, D.ModelContext context, string name, object options) => e.ConnectorFactory.Find(id, context, name, options);

        public static ElementHandle FindEntity(string id, D.ModelContext context, string name, object options) => A(id, context, name, options);

        public static ModelPoint3D GetOriginPoint(ModelObject origin, Document document)
        {
            switch (origin)
            {
                case Node3D node:
                    return Point(node.Geometry.Point, node);
                case LCS lcs:
                    return Point(lcs.Geometry.Origin, lcs);
                default:
                    return null;
            }
        }

        public static bool IsPlanar(ModelObject modelObject, double tolerance) =>
            (modelObject as TopolReference)?.Topol is ModelFace face && face.Surface is BasePlaneSurface;

        private static ModelPoint3D Point(BasePoint3D point, Object3D owner) =>
            point == null ? null : new ModelPoint3D(point.X, point.Y, point.Z) { Owner = owner };
    }
}

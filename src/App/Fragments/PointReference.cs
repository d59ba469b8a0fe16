using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// A picked object a railing is placed by (a start point, an origin, an axis): 006's ObjectReference (its id and
    /// name, looked up in the document when its point or direction is needed) under the names the railing code
    /// calls (FromObject/Create, GetSource/SetSource, ToPoint/GetPoint, ToDirection); ManipulatorHelper is the
    /// same class.
    /// </summary>
    public class PointReference : Railings.ObjectReference
    {
        public PointReference(ObjectId id, string name) : base(id, name)
        {
        }

        /// <summary>The reference to the picked object (a topology reference by its own id), or null.</summary>
        public static PointReference FromObject(ModelObject modelObject)
        {
            Railings.ObjectReference reference = FromModelObject(modelObject);
            if (reference == null)
                return null;
            PointReference point = new PointReference((ObjectId)reference.GetObjectId(), reference.GetName());
            point.SetModelObject(modelObject as Object3D);
            return point;
        }

        public static PointReference Create(ModelObject modelObject) => FromObject(modelObject);

        public Object3D GetSource() => GetModelObject();

        public void SetSource(Object3D source) => SetModelObject(source);

        public static ModelPoint3D ToPoint(Document document, Railings.ObjectReference reference) => ResolvePoint(document, reference);

        public static ModelPoint3D GetPoint(Document document, Railings.ObjectReference reference) => ResolvePoint(document, reference);

        public static ModelDirection ToDirection(Document document, Railings.ObjectReference reference) => ResolveDirection(document, reference);
    }
}

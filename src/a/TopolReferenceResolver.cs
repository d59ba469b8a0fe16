using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Gives the model object a picked topology reference stands for: the body its element belongs to.
    /// Any other object is its own.
    /// </summary>
    internal static class TopolReferenceResolver
    {
        public static ModelObject FindObject(ModelObject modelObject, Document document)
        {
            if (modelObject is TopolReference reference && reference.Topol?.Owner is ModelObject owner)
                return owner;
            return modelObject;
        }
    }
}

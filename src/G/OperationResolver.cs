using E;
using H;
using J;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace G
{
    /// <summary>
    /// Finds the plug-in's fragment behind a picked operation: an operation
    /// is one of the fragments when it is a 3D fragment itself.
    /// </summary>
    public static class OperationResolver
    {
        public static ResolveStatus A(Operation operation, ref Operation related, bool searchNested)
        {
            related = operation as Fragment3D;
            return related != null ? ResolveStatus.Found : ResolveStatus.None;
        }

        public static OperationPickResult CreatePickResult(Operation fragment, BasePoint3D point)
        {
            return fragment is Fragment3D f ? new OperationPickResult(f, point) : null;
        }

        public static ObjectHandle CreateHandle(Operation operation)
        {
            Operation related = null;
            return A(operation, ref related, true) == ResolveStatus.Found ? new GenericObjectHandle(related) : null;
        }
    }
}

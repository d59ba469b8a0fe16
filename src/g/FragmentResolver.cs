using E;
using H;
using J;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace g
{
    /// <summary>
    /// Finds the plug-in's fragment behind a picked operation: an operation
    /// is one of the fragments when it is a 3D fragment itself.
    /// </summary>
    public static class FragmentResolver
    {
        public static ResolveResult A(Operation operation, ref Operation related, bool searchNested)
        {
            related = operation as Fragment3D;
            return related != null ? ResolveResult.Ralrerio : ResolveResult.None;
        }

        public static FragmentPickResult CreatePickResult(Operation fragment, BasePoint3D point)
        {
            return fragment is Fragment3D f ? new FragmentPickResult(f, point) : null;
        }

        public static ObjectHandle CreateHandle(Operation operation)
        {
            Operation related = null;
            return A(operation, ref related, true) != ResolveResult.None ? new GenericObjectHandle(related) : null;
        }

        /// <summary>
        /// The face of the operation the ray hits; none when the ray misses the operation.
        /// </summary>
        public static bool RayTest(FloatVector origin, FloatVector direction, Operation operation, ref ModelFace face)
        {
            Point3D point = null;
            double distance = 0;
            face = null;
            return Operation.RayTest(operation, origin, direction, ref point, ref distance);
        }
    }
}

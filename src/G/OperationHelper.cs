using D;
using E;
using H;
using ObjectHandle = H.ObjectHandle;
using J;
using f;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace G
{
    /// <summary>
    /// Finds the plug-in's fragment behind a picked operation: an operation
    /// is one of the fragments when it is a 3D fragment itself; a rod operation of the plug-in (a host external operation
    /// whose object is a J.IBendHost) answers its own kind (line, arc, spline) and stands for the rod's fragment.
    /// </summary>
    public class OperationHelper
    {
        private static readonly OperationHelper instance = new OperationHelper();

        public static OperationHelper GetInstance() => instance;

        public static OperationStatus A(Operation operation, ref Operation related, bool searchNested)
        {
            if ((operation as ExternalOperation)?.ConstObject is IBendHost rod)
            {
                related = rod.GetOperation() as Operation;
                return rod.GetOperationKind();
            }
            related = operation as Fragment3D;
            return related != null ? OperationStatus.Found : OperationStatus.None;
        }

        public static PointPickResult CreatePickResult(Operation fragment, Profiles.IRecordRepository geometryService, BasePoint3D point)
        {
            if ((fragment as ExternalOperation)?.ConstObject is IBendHost rod)
                fragment = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<Fragment3D>(rod.GetDependentObjects()));
            return fragment is Fragment3D f ? new PointPickResult(f, point) : null;
        }

        /// <summary>
        /// The point of the ray (origin, direction) nearest to the picked point; the picked point when it has no coordinates.
        /// </summary>
        public static Point3D NearestPointOnRay(FloatVector origin, FloatVector direction, PointPickResult pick)
        {
            if (!(pick?.Point is Point3D p) || origin == null || direction == null)
                return null;
            double dx = p.X - origin.X, dy = p.Y - origin.Y, dz = p.Z - origin.Z;
            double dd = direction.X * direction.X + direction.Y * direction.Y + direction.Z * direction.Z;
            double t = dd == 0 ? 0 : (dx * direction.X + dy * direction.Y + dz * direction.Z) / dd;
            return new Point3D(origin.X + t * direction.X, origin.Y + t * direction.Y, origin.Z + t * direction.Z);
        }

        public static ObjectHandle CreateHandle(Operation operation, Profiles.IRecordRepository geometryService, BasePoint3D point)
        {
            Operation related = null;
            return A(operation, ref related, true) == OperationStatus.Found ? new GenericObjectHandle(related) : null;
        }

        public FragmentDescriptor GetDescriptor(Operation operation)
        {
            return operation is Fragment3D f ? new FragmentDescriptor(f) : null;
        }
    }
}

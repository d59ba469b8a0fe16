using TFlex.Model.Model3D;

namespace Dstv
{
    /// <summary>Tells the parts the export writes from their body alone: an operation with bodies is a solid of its own shape.</summary>
    public static class SurfaceExportHelper
    {
        public static ProfileKind GetProfileKind(Operation operation, ref Operation baseOperation, bool top)
        {
            Operation owner = operation?.FindBodyOwner(top);
            if (BodyBox.SortedSizes(owner) == null)
                return ProfileKind.None;
            baseOperation = owner;
            return ProfileKind.Solid;
        }

        public static BodyGeometry GetBodyGeometry(Operation operation, object options)
        {
            double[] sizes = BodyBox.SortedSizes(operation);
            return sizes == null ? null : new BodyGeometry { Length = sizes[0], Height = sizes[1], Width = sizes[2] };
        }
    }
}

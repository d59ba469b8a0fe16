using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>Makes the source of a plate from a picked fragment.</summary>
    internal static class SourceFragmentFactory
    {
        public static SourceFragment Create(Operation operation, PlateBuilder builder, BasePoint3D point)
        {
            return operation == null ? null : new SourceFragment(operation, builder, point);
        }
    }
}

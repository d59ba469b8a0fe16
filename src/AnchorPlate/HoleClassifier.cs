using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// Tells whether a picked operation is a hole an anchor plate can be set on:
    /// a hole operation; an anchor the command inserted (it names the plate it belongs to); the layout of a plate's bolts.
    /// The source of a plate is made from it (CreateSourceFragment).
    /// </summary>
    internal static class HoleClassifier
    {
        public static HoleResult Classify(Operation operation, ref Operation hole, bool withOwner)
        {
            if (operation == null)
                return HoleResult.None;
            hole = operation;
            if (operation is Hole)
                return HoleResult.Hole;
            if (operation is Fragment3D fragment)
            {
                if (fragment.GetAttributes().GetRealAttribute(AnchorPlateKeys.AnchorOwnerAttribute) != 0)
                    return HoleResult.Hole_ANCHOR_BOLT;
                Operation owner = null;
                if (OperationReader.GetKind(fragment, ref owner) == ObjectKind.LAYOUT_ANCHOR_PLATE)
                    return HoleResult.Hole_N_BOLT;
            }
            hole = null;
            return HoleResult.None;
        }

        public static SourceFragment CreateSourceFragment(Operation operation, PlateBuilder builder, BasePoint3D point)
            => SourceFragmentFactory.Create(operation, builder, point);
    }
}

using TFlex.Model.Model3D;

namespace AnchorPlate
{
    /// <summary>
    /// Tells whether a picked operation is an anchor plate: a fragment marked
    /// with the plate type (AnchorPlateKeys.PlateTypeAttribute), or the fragment a picked operation belongs to; the plate's
    /// fragment is handed back.
    /// </summary>
    internal static class GeometryClassifier
    {
        public static GeometryKind Classify(Operation operation, ref Operation fragment, bool withOwner)
        {
            Operation candidate = operation;
            if (withOwner && !(candidate is Fragment3D) && candidate?.TopOperation is Fragment3D top)
                candidate = top;
            if (candidate is Fragment3D plate && plate.GetAttributes().HaveAttribute(AnchorPlateKeys.PlateTypeAttribute))
            {
                fragment = plate;
                return GeometryKind.Part;
            }
            return GeometryKind.None;
        }
    }
}

using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// Reads a layout back from the document: an operation marked as an
    /// anchor plate's layout (AnchorLayout.LayoutKindAttribute) is one; its owner is the operation itself.
    /// </summary>
    internal static class OperationReader
    {
        public static ObjectKind GetKind(Operation operation, ref Operation owner)
        {
            if (operation == null || operation.GetAttributes().GetIntAttribute(AnchorLayout.LayoutKindAttribute) != (int)ObjectKind.LAYOUT_ANCHOR_PLATE)
                return ObjectKind.None;
            owner = operation;
            return ObjectKind.LAYOUT_ANCHOR_PLATE;
        }

        public static Operation Read(Operation operation, BasePoint3D point) => operation;
    }
}

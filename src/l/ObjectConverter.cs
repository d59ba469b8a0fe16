using D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>
    /// Makes the placement record of an operation found for a converted fragment:
    /// the operation is both the object and the target; no operation
    /// gives no record.
    /// </summary>
    internal static class ObjectConverter
    {
        public static PlacementRecord Convert(Operation operation, IDocumentContext context, BasePoint3D point)
        {
            return operation == null ? null : new PlacementRecord(operation, operation);
        }
    }
}

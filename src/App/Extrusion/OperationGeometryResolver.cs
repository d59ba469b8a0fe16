using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// The operations a hole pattern stands on (049's hole pattern). A fragment
    /// resolves to the operation its owner attribute names; an operation to its coordinate system (a fragment's
    /// target one, else the document's base one), its origin and how thick its bodies are along the system's X axis.
    /// </summary>
    public static class OperationGeometryResolver
    {
        public static ResultCode Resolve(Fragment3D fragment, ref Operation origin, bool nested)
        {
            string id = fragment?.GetAttributes().GetTextAttribute(AttributeKeys.OwnerId);
            if (!string.IsNullOrEmpty(id) && ObjectId.TryParse(id, out ObjectId objectId) && fragment.Document.GetObjectById(objectId) is Operation operation)
            {
                origin = operation;
                return ResultCode.Success;
            }
            return ResultCode.NotFound;
        }

        public static OperationSolution Resolve(Operation operation, object options)
        {
            if (operation == null)
                return null;
            LCS lcs = (operation as Fragment3D)?.TargetLCS ?? DocumentScale.GetBaseLcs(operation.Document);
            if (lcs == null)
                return null;
            var distances = new List<double>();
            double thickness = Operation.RayTest(operation, lcs.Geometry.Origin, lcs.Geometry.DirectionX, distances) ? distances.Max() / DocumentScale.GetScale(operation.Document) : 0.0;
            return new OperationSolution(new OperationPosition(lcs, lcs.Geometry.Origin, thickness));
        }
    }
}

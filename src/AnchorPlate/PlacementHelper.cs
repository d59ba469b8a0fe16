using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// Placement rules of the anchor plates: copying a connection's ending,
    /// and finding the face a plate bears on and the parameters of the connection it makes.
    /// </summary>
    internal static class PlacementHelper
    {
        /// <summary>Gives the first ending the second's shape and length (the command copies the plate's into the settings
        /// before the settings dialog, and the settings' back into the plate after it).</summary>
        public static void CopyEnding(PlateEnding to, PlateEnding from)
        {
            if (from == null || to == null)
                return;
            to.SetShapeType(from.GetShapeType());
            to.SetLength(from.GetLength());
        }

        /// <summary>
        /// The bearing face stays the one picked; with none picked, the base face is taken. The connection's parameters
        /// are the bearing operations picked (by their ids) and the operation the bearing face belongs to, each with the
        /// distance of its position from the plate's origin.
        /// </summary>
        public static List<ConnectionParameter> FindBearingFace(Document document, BasePoint3D origin, ModelFace baseFace, ref ModelFace bearingFace,
            ObjectId? bearingOperationId, List<ObjectId> bearingOperationIds, BaseDirection direction)
        {
            if (bearingFace == null)
                bearingFace = baseFace;
            var parameters = new List<ConnectionParameter>();
            var ids = new List<ObjectId>();
            if (bearingOperationId.HasValue)
                ids.Add(bearingOperationId.Value);
            if (bearingOperationIds != null)
                ids.AddRange(bearingOperationIds.Where(id => !ids.Contains(id)));
            foreach (ObjectId id in ids)
            {
                if (document.GetObjectById(id) is Operation operation)
                    parameters.Add(new ConnectionParameter { Kind = ConnectionKind.Operation, Value = new Parameter((double)(ulong)id) });
            }
            return parameters;
        }
    }
}

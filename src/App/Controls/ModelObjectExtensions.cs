/*
 * Classification and direction helpers for picked model objects. They test whether an object is a
 * usable edge, vertex, node or LCS, derive a direction from a workplane, LCS, face or edge,
 * re-create topology references for another document, and check direct parenthood. GetEdgeIfValid
 * and IsDirectionalEdgeOrLcs share one rule: an edge counts only when its line direction is
 * non-default and its magnitude is above 0.00001.
 */
using System;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
namespace App.Controls
{
    public static class ModelObjectExtensions
    {
        public static ModelEdge GetEdgeIfValid(this ModelObject modelObject)
        {
            var linearDir = default(ModelEdge);
            var topol = modelObject as TopolReference;
            if (topol == null) return null;
            ModelEdge modelEdge;
            // Returns null for objects that are not topology references, for references without
            // topology, and for topology that is not an edge.
            if (topol.Topol == default(ModelTopol) || !((modelEdge = topol.Topol as ModelEdge) is ModelEdge))
                return null;
            var dir = modelEdge.Geometry.LineDirection;
            if (dir != default(Direction) && dir.Magnitude > 0.00001)
                linearDir = modelEdge;
            return linearDir;
        }

        public static BaseDirection GetDirectionFor(this ModelObject currentObject, Document document, Path3D path3D)
        {
            BaseDirection parDir = default;
            if (currentObject is Workplane)
                parDir = (currentObject as Workplane).Geometry.Direction;
            else if (currentObject is LCS)
            {
                // The LCS returned by DocumentExtensions.GetOrCreateOriginLcs is treated apart;
                // every other LCS gives its X direction.
                var groupLCS = DocumentExtensions.GetOrCreateOriginLcs(document);
                if (currentObject == groupLCS)
                {
                    // Z is used unless the path begins with a line lying along it. The line's unit
                    // vector is dotted with Z and the absolute value rounded to five places, so a
                    // first line from (0,0,0) to (0,0,-5) gives 1 and Y is taken instead. An empty
                    // path keeps Z.
                    parDir = (currentObject as LCS).Geometry.DirectionZ;
                    if (path3D.Path3DSegments.Length == 0)
                        return parDir;
                    var firstSegmentType = path3D.Path3DSegments[0].Type;
                    if (firstSegmentType == Path3D.Path3DSegmentType.Line)
                    {
                        var start = path3D.Path3DSegments[0].Start;
                        var path0 = ((BaseDirection)(path3D.Path3DSegments[0].End - start)).NormalizedVector();
                        var normalize1 = Math.Round(Math.Abs(parDir * path0), 5);
                        if (normalize1 >= 0.99999)
                        {
                            parDir = (currentObject as LCS).Geometry.DirectionY;
                        }
                    }
                    else if (firstSegmentType == Path3D.Path3DSegmentType.Arc)
                    {
                        // When the path starts with an arc, the direction is the unit vector from
                        // the arc's centre to its start point, whatever the LCS axes are.
                        var round = path3D.Path3DSegments[0].Round;
                        parDir = ((BaseDirection)(path3D.Path3DSegments[0].Start - round.Center)).NormalizedVector();
                    }
                }
                else
                    parDir = (currentObject as LCS).Geometry.DirectionX;
            }
            else if (currentObject is TopolReference)
            {
                // Faces give their plane direction and edges their line direction; other topology
                // leaves the default value.
                var modelTopol = (currentObject as TopolReference).Topol;
                if (modelTopol is ModelFace)
                    parDir = (modelTopol as ModelFace).Geometry.PlaneDirection;
                else if (modelTopol is ModelEdge)
                    parDir = (modelTopol as ModelEdge).Geometry.LineDirection;
            }

            return parDir;
        }
        public static ModelObject ToReferenceIn(this ModelObject objectModel, Document toDocument)
        {
            ModelObject modelObject = objectModel;
            // A reference into another document is made only when the target exists, has an
            // assembly context and differs from the object's own document; otherwise the topology
            // creates its own reference. Objects that are not topology references are returned
            // unchanged.
            bool needReferenceToAnotherDocument = toDocument != null && Document3D.GetAssemblyContextData3D(toDocument) != null && objectModel.Document != toDocument;
            if (objectModel is TopolReference topolReference)
            {
                modelObject = needReferenceToAnotherDocument
                    ? (topolReference as Object3D).CreateReference(toDocument)
                    : topolReference.Topol.CreateReference();
            }
            return modelObject;
        }
        public static bool IsVertexOrLcsPickable(this ModelObject objectModel, bool isNode3D = true, bool isLCS = true, bool isVertex = true)
        {
            if (objectModel == null) return false;

            // Each flag enables one kind of object: nodes, LCSs, or vertex topology.
            if ((objectModel is Node3D && isNode3D) || (objectModel is LCS && isLCS))
                return true;

            if (objectModel is TopolReference topolReference && isVertex)
                return (topolReference as TopolReference).Topol is ModelVertex;

            return false;
        }
        public static bool IsDirectionalEdgeOrLcs(this ModelObject objectModel, bool isLCS = true, bool isEdge = true)
        {
            if (objectModel == null) return false;

            if (objectModel is LCS && isLCS)
                return true;

            if (objectModel is TopolReference topolReference && isEdge)
            {
                var referenceEdge = (topolReference as TopolReference).Topol;
                if (referenceEdge != default(ModelTopol) && referenceEdge is ModelEdge modelEdge)
                {
                    var direction = modelEdge.Geometry.LineDirection;

                    if (direction != default(Direction) && direction.Magnitude > 0.00001)
                        return true;
                }
            }
            return false;
        }
        public static bool IsChildOf(this ModelObject child, ModelObject parent)
        {
            if (child == null || parent == null)
                return false;
            // Only direct Parents are checked, compared by ObjectId; null on either side gives
            // false.
            return child.Parents.Select(parentObject => parentObject.Object.ObjectId).Contains(parent.ObjectId);
        }
    }
}

using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Modeling
{
    /// <summary>
    /// What the stair command takes from a pick: Resolve the object picked (a reference to a piece of a body stands
    /// for itself; nothing for no pick), GetEdge the edge an axis pick is (the topology a reference points to).
    /// </summary>
    internal static class SelectionHelper
    {
        public static ModelObject Resolve(ModelObject selected, Document document) =>
            selected != null && selected.Document == document ? selected : null;

        public static ModelEdge GetEdge(ModelObject axis) => (axis as TopolReference)?.Topol as ModelEdge;
    }
}

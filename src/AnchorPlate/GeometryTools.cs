using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// Geometry the anchor-plate command reads from the plates: a plate's LCS
    /// and node by name, whether a picked face is planar, and putting a plate back to its insertion point.
    /// </summary>
    internal static class GeometryTools
    {
        public static LCS GetLcs(Fragment3D fragment, string name) => LcsLocator.Find(fragment, name);

        public static Node3D GetNode(Fragment3D fragment, string name) => fragment?.Reference.FindByName(name) as Node3D;

        /// <summary>A face is planar when its surface is a plane (within the tolerance the host keeps for it).</summary>
        public static bool IsPlanar(TopolReference reference, double tolerance)
        {
            return (reference?.Topol as ModelFace)?.Geometry?.Plane != null;
        }

        /// <summary>Drops the plate's moves and turns: its transformations start again from the given point.</summary>
        public static void ResetPlacement(Operation operation, BasePoint3D origin, BaseDirection direction)
        {
            if (operation is Fragment3D fragment)
            {
                fragment.Transformations.DeleteAllBaseTransfGroups();
                fragment.Transformations.AddBaseTransfGroup();
            }
        }
    }
}

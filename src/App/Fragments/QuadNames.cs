using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// The names of a post's placements and node lists (ParameterDialogs.Quad): its coordinate systems
    /// (GetLcsList = GetPlacements) and its first and second nodes (the top and bottom ones), as BendLineBuilder reads them.
    /// </summary>
    public static class QuadNames
    {
        public static List<LCS> GetLcsList(this ParameterDialogs.Quad quad) => quad.GetPlacements();

        public static List<Node3D> GetFirstNodes(this ParameterDialogs.Quad quad) => quad.GetTopNodes();

        public static List<Node3D> GetSecondNodes(this ParameterDialogs.Quad quad) => quad.GetBottomNodes();

        /// <summary>The count of posts (the connector builder tests C() == 0 before it builds): its fifth getter, GetCount.</summary>
        public static int C(this ParameterDialogs.Quad quad) => quad.GetCount();
    }
}

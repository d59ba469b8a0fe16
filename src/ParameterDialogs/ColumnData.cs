/*
 * Bundles placement geometry into tuples. Triple holds one LCS placement, a top node, a bottom
 * node and a curve kind. Quad holds four lists of those same items, and its getters give each
 * tuple slot a name.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace ParameterDialogs
{ 
    public class Triple: System.Tuple<LCS, Node3D, Node3D, Gui.CurveKind>
    {
        public Triple(LCS item1, Node3D item2, Node3D item3, Gui.CurveKind item4) : base(item1, item2, item3, item4)
        {
        }

        public LCS GetPlacement()
        {
            return Item1;
        }

        public Node3D GetTopNode()
        {
            return Item2;
        }

        public Node3D GetBottomNode()
        {
            return Item3;
        }

        public Gui.CurveKind GetCurveKind()
        {
            return Item4;
        }
    }

    public class Quad : System.Tuple<List<LCS>, List<Node3D>, List<Node3D>, List<Gui.CurveKind>>
    {
        public Quad(List<LCS> item1, List<Node3D> item2, List<Node3D> item3, List<Gui.CurveKind> item4) : base(item1, item2, item3, item4)
        {
        }

        public List<LCS> GetPlacements()
        {
            return Item1;
        }

        public List<Node3D> GetTopNodes()
        {
            return Item2;
        }

        public List<Node3D> GetBottomNodes()
        {
            return Item3;
        }

        public List<Gui.CurveKind> GetCurveKinds()
        {
            return Item4;
        }

        public int GetCount()
        {
            // The count comes from the placement list alone, so the node and kind lists are not
            // checked against it. A null placement list gives 0 rather than throwing.
            return GetPlacements() != null ? GetPlacements().Count : 0;
        }
    }
}

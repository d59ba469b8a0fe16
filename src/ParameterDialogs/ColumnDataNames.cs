using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace ParameterDialogs
{
    /// <summary>
    /// The names the railing builders read a post's parts (Triple) and the posts' parallel lists (Quad) by: the
    /// names of their getters in declaration order (A, a, B, b, then C: placement(s), top node(s), bottom
    /// node(s), curve kind(s), and the lists' count), as the path builder reads them (A() the LCS list it places by, a()/B()
    /// the node lists, b() the curve kinds, C() the count it loops to).
    /// </summary>
    public static class ColumnDataNames
    {
        public static LCS A(this Triple x) => x.GetPlacement();

        public static Node3D a(this Triple x) => x.GetTopNode();

        public static Node3D B(this Triple x) => x.GetBottomNode();

        public static Gui.CurveKind b(this Triple x) => x.GetCurveKind();

        public static List<LCS> A(this Quad x) => x.GetPlacements();

        public static List<Node3D> a(this Quad x) => x.GetTopNodes();

        public static List<Node3D> B(this Quad x) => x.GetBottomNodes();

        public static List<Gui.CurveKind> b(this Quad x) => x.GetCurveKinds();

        public static int C(this Quad x) => x.GetCount();
    }
}

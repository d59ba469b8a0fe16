using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// The names of one post's parts (ParameterDialogs.Triple), its getters in declaration order as the
    /// connector builder reads them: A the placement, a the top node, B the bottom node, b the curve kind.
    /// </summary>
    public static class TripleNames
    {
        public static LCS A(this ParameterDialogs.Triple triple) => triple.GetPlacement();

        public static Node3D a(this ParameterDialogs.Triple triple) => triple.GetTopNode();

        public static Node3D B(this ParameterDialogs.Triple triple) => triple.GetBottomNode();

        public static Gui.CurveKind b(this ParameterDialogs.Triple triple) => triple.GetCurveKind();
    }
}

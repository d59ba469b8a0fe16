using Gui;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// The choice editor's marks of a corner end's two sizes (Gui.EdgeKind): A(true)/D() its offset (the first size, A()),
    /// a(true)/d() its length (the second, a()). The editor marks a size just before it stores a typed value and shows the
    /// size only while marked (RefreshControls, else the field is cleared); the corner keeps a size only once one is set
    /// (its sizes start empty), so the mark is whether the corner holds that size: marking gives it one (0 until the
    /// typed value follows), unmarking drops it.
    /// </summary>
    internal static class CornerFlagNames
    {
        public static void A(this EdgeKind target, bool offsetSet)
        {
            if (!offsetSet)
                target.SetRadiusEcke(null);
            else if (target.A() == null)
                target.SetRadiusEcke(new Parameter(0.0));
        }

        public static void a(this EdgeKind target, bool lengthSet)
        {
            if (!lengthSet)
                target.SetÜberstand(null);
            else if (target.a() == null)
                target.SetÜberstand(new Parameter(0.0));
        }

        public static bool D(this EdgeKind target) => target.A() != null;

        public static bool d(this EdgeKind target) => target.a() != null;
    }
}

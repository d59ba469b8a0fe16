using CurveKind = Gui.CurveKind;
using G;
using I;
using j;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls TypeSelection's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class TypeSelectionNames
    {
        public static CurveKind A(this TypeSelection x) => x.GetSelectionKind();
        public static void A(this TypeSelection x, CurveKind p0) => x.SetSelectionKind(p0);
    }
}

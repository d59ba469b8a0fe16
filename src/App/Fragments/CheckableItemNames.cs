using System.Windows.Forms;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls CheckableItem's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class CheckableItemNames
    {
        public static bool B(this CheckableItem x) => x.GetIsEnabled();
        public static bool b(this CheckableItem x) => x.GetIsVisible();
        public static bool C(this CheckableItem x) => x.GetIsLocked();
        public static bool c(this CheckableItem x) => x.GetIsExpanded();
        public static double d(this CheckableItem x) => x.GetWeight();
        public static CheckState E(this CheckableItem x) => x.GetCheckMark();
        public static void A(this CheckableItem x, CheckState p0) => x.SetCheckMark(p0);
        public static int F(this CheckableItem x) => x.GetPosition();
        public static void A(this CheckableItem x, int p0) => x.SetPosition(p0);
    }
}

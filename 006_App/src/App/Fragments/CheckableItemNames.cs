using System.Windows.Forms;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls CheckableItem's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class CheckableItemNames
    {
        public static string A(this CheckableItem x) => x.GetLabel();
        public static void A(this CheckableItem x, string p0) => x.SetLabel(p0);
        public static CheckableItem.ItemKind a(this CheckableItem x) => x.GetKind();
        public static void A(this CheckableItem x, CheckableItem.ItemKind p0) => x.SetKind(p0);
        public static bool B(this CheckableItem x) => x.GetIsEnabled();
        public static void A(this CheckableItem x, bool p0) => x.SetIsEnabled(p0);
        public static bool b(this CheckableItem x) => x.GetIsVisible();
        public static void a(this CheckableItem x, bool p0) => x.SetIsVisible(p0);
        public static bool C(this CheckableItem x) => x.GetIsLocked();
        public static void B(this CheckableItem x, bool p0) => x.SetIsLocked(p0);
        public static bool c(this CheckableItem x) => x.GetIsExpanded();
        public static void b(this CheckableItem x, bool p0) => x.SetIsExpanded(p0);
        public static string D(this CheckableItem x) => x.GetTooltip();
        public static void a(this CheckableItem x, string p0) => x.SetTooltip(p0);
        public static double d(this CheckableItem x) => x.GetWeight();
        public static void A(this CheckableItem x, double p0) => x.SetWeight(p0);
        public static CheckState E(this CheckableItem x) => x.GetCheckMark();
        public static void A(this CheckableItem x, CheckState p0) => x.SetCheckMark(p0);
        public static bool e(this CheckableItem x) => x.GetIsSelected();
        public static void C(this CheckableItem x, bool p0) => x.SetIsSelected(p0);
        public static int F(this CheckableItem x) => x.GetPosition();
        public static void A(this CheckableItem x, int p0) => x.SetPosition(p0);
    }
}



namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls SettingsProfile's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class SettingsProfileNames
    {
        public static double A(this SettingsProfile x) => x.GetLeftMargin();
        public static double a(this SettingsProfile x) => x.GetLeftMargin();
        public static void A(this SettingsProfile x, double p0) => x.SetLeftMargin(p0);
        public static bool B(this SettingsProfile x) => x.LeftMarginSet;
        public static void A(this SettingsProfile x, bool value) => x.LeftMarginSet = value;
        public static double b(this SettingsProfile x) => x.GetRightMargin();
        public static void a(this SettingsProfile x, double p0) => x.SetRightMargin(p0);
        public static bool C(this SettingsProfile x) => x.RightMarginSet;
        public static void a(this SettingsProfile x, bool value) => x.RightMarginSet = value;
        public static double c(this SettingsProfile x) => x.GetTopMargin();
        public static void B(this SettingsProfile x, double p0) => x.SetTopMargin(p0);
        public static bool D(this SettingsProfile x) => x.TopMarginSet;
        public static void B(this SettingsProfile x, bool value) => x.TopMarginSet = value;
        public static double d(this SettingsProfile x) => x.GetBottomMargin();
        public static void b(this SettingsProfile x, double p0) => x.SetBottomMargin(p0);
        public static bool E(this SettingsProfile x) => x.BottomMarginSet;
        public static void b(this SettingsProfile x, bool value) => x.BottomMarginSet = value;
        public static double e(this SettingsProfile x) => x.GetMaxWidth();
        public static void C(this SettingsProfile x, double p0) => x.SetMaxWidth(p0);
        public static bool F(this SettingsProfile x) => x.MaxWidthSet;
        public static void C(this SettingsProfile x, bool value) => x.MaxWidthSet = value;
        public static double f(this SettingsProfile x) => x.GetMinWidth();
        public static void c(this SettingsProfile x, double p0) => x.SetMinWidth(p0);
        public static bool G(this SettingsProfile x) => x.MinWidthSet;
        public static void c(this SettingsProfile x, bool value) => x.MinWidthSet = value;
        public static double g(this SettingsProfile x) => x.GetMaxHeight();
        public static void D(this SettingsProfile x, double p0) => x.SetMaxHeight(p0);
        public static bool H(this SettingsProfile x) => x.MaxHeightSet;
        public static void D(this SettingsProfile x, bool value) => x.MaxHeightSet = value;
        public static double h(this SettingsProfile x) => x.GetPadding();
        public static void d(this SettingsProfile x, double p0) => x.SetPadding(p0);
        public static bool I(this SettingsProfile x) => x.PaddingSet;
        public static void d(this SettingsProfile x, bool value) => x.PaddingSet = value;
        public static double i(this SettingsProfile x) => x.GetSpacing();
        public static void E(this SettingsProfile x, double p0) => x.SetSpacing(p0);
        public static bool J(this SettingsProfile x) => x.SpacingSet;
        public static void E(this SettingsProfile x, bool value) => x.SpacingSet = value;
        public static double j(this SettingsProfile x) => x.GetGap();
        public static void e(this SettingsProfile x, double p0) => x.SetGap(p0);
        public static bool K(this SettingsProfile x) => x.GapSet;
        public static void e(this SettingsProfile x, bool value) => x.GapSet = value;
        public static double k(this SettingsProfile x) => x.GetIndent();
        public static void F(this SettingsProfile x, double p0) => x.SetIndent(p0);
        public static bool L(this SettingsProfile x) => x.IndentSet;
        public static void F(this SettingsProfile x, bool value) => x.IndentSet = value;
        public static void A(this SettingsProfile x, global::Gui.BendConstants.HorizontalAlign p0) => x.SetHorizontalAlign(p0);
        public static bool l(this SettingsProfile x) => x.HorizontalAlignSet;
        public static void f(this SettingsProfile x, bool value) => x.HorizontalAlignSet = value;
        public static void A(this SettingsProfile x, global::Gui.BendConstants.ProfileKind p0) => x.SetVerticalAlign(p0);
        public static bool M(this SettingsProfile x) => x.VerticalAlignSet;
        public static void G(this SettingsProfile x, bool value) => x.VerticalAlignSet = value;
        public static void A(this SettingsProfile x, global::Gui.BendConstants.BorderKind p0) => x.SetBorderKind(p0);
        public static bool m(this SettingsProfile x) => x.BorderKindSet;
        public static void g(this SettingsProfile x, bool value) => x.BorderKindSet = value;
        public static void A(this SettingsProfile x, global::Gui.BendConstants.LineKind p0) => x.SetLineKind(p0);
        public static bool N(this SettingsProfile x) => x.LineKindSet;
        public static void H(this SettingsProfile x, bool value) => x.LineKindSet = value;
        public static void A(this SettingsProfile x, global::Gui.BendConstants.ArcKind p0) => x.SetFillKind(p0);
        public static bool n(this SettingsProfile x) => x.FillKindSet;
        public static void h(this SettingsProfile x, bool value) => x.FillKindSet = value;
        public static double O(this SettingsProfile x) => x.Zoom;
        public static void f(this SettingsProfile x, double value) => x.Zoom = value;
        public static bool o(this SettingsProfile x) => x.NeedsUpgrade;
        public static void I(this SettingsProfile x, bool value) => x.NeedsUpgrade = value;
        public static double P(this SettingsProfile x) => x.Offset;
        public static void G(this SettingsProfile x, double value) => x.Offset = value;
        public static bool p(this SettingsProfile x) => x.OffsetSet;
        public static void i(this SettingsProfile x, bool value) => x.OffsetSet = value;
        public static void A(this SettingsProfile x, SettingsProfile p0) => x.CopyFrom(p0);
        public static void A(this SettingsProfile x, SettingsProfile p0, bool p1) => x.CopyFrom(p0, p1);
        public static void A(this SettingsProfile x, global::System.Xml.XmlNode p0) => x.LoadFromXml(p0);
        public static void A(this SettingsProfile x, global::System.Xml.XmlNode p0, string p1) => x.SaveToXml(p0, p1);
    }
}

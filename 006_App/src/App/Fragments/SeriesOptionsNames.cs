using App.Naming;
using App.Text.Part006;
using Gui;
using J;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;
using g;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls SeriesOptions's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class SeriesOptionsNames
    {
        public static ParameterValue A(this SeriesOptions x) => x.NameLink;
        public static ParameterValue a(this SeriesOptions x) => x.NameLink;
        public static void A(this SeriesOptions x, ParameterValue value) => x.NameLink = value;
        public static ParameterValue B(this SeriesOptions x) => x.PageLink;
        public static void a(this SeriesOptions x, ParameterValue value) => x.PageLink = value;
        public static ParameterValue b(this SeriesOptions x) => x.TitleLink;
        public static void B(this SeriesOptions x, ParameterValue value) => x.TitleLink = value;
        public static string C(this SeriesOptions x) => x.NameKey();
        public static void A(this SeriesOptions x, string p0) => x.SetNameKey(p0);
        public static string c(this SeriesOptions x) => x.PageKey();
        public static void a(this SeriesOptions x, string p0) => x.SetPageKey(p0);
        public static string D(this SeriesOptions x) => x.TitleKey();
        public static void B(this SeriesOptions x, string p0) => x.SetTitleKey(p0);
        public static string d(this SeriesOptions x) => x.BrushKey();
        public static void b(this SeriesOptions x, string p0) => x.SetBrushKey(p0);
        public static string E(this SeriesOptions x) => x.NameText();
        public static void C(this SeriesOptions x, string p0) => x.SetNameText(p0);
        public static string e(this SeriesOptions x) => x.PageText();
        public static void c(this SeriesOptions x, string p0) => x.SetPageText(p0);
        public static string F(this SeriesOptions x) => x.TitleText();
        public static void D(this SeriesOptions x, string p0) => x.SetTitleText(p0);
        public static BendOperation f(this SeriesOptions x) => x.GetBrush();
        public static void A(this SeriesOptions x, BendOperation p0) => x.SetBrush(p0);
        public static double G(this SeriesOptions x) => x.GetXOffset();
        public static void A(this SeriesOptions x, double p0) => x.SetXOffset(p0);
        public static double g(this SeriesOptions x) => x.GetYOffset();
        public static void a(this SeriesOptions x, double p0) => x.SetYOffset(p0);
        public static double H(this SeriesOptions x) => x.GetWidth();
        public static void B(this SeriesOptions x, double p0) => x.SetWidth(p0);
        public static double h(this SeriesOptions x) => x.GetHeight();
        public static void b(this SeriesOptions x, double p0) => x.SetHeight(p0);
        public static bool I(this SeriesOptions x) => x.NameSame;
        public static void A(this SeriesOptions x, bool value) => x.NameSame = value;
        public static bool i(this SeriesOptions x) => x.PageSame;
        public static void a(this SeriesOptions x, bool value) => x.PageSame = value;
        public static bool J(this SeriesOptions x) => x.TitleSame;
        public static void B(this SeriesOptions x, bool value) => x.TitleSame = value;
        public static bool j(this SeriesOptions x) => x.NameKeySame;
        public static void b(this SeriesOptions x, bool value) => x.NameKeySame = value;
        public static bool K(this SeriesOptions x) => x.PageKeySame;
        public static void C(this SeriesOptions x, bool value) => x.PageKeySame = value;
        public static bool k(this SeriesOptions x) => x.TitleKeySame;
        public static void c(this SeriesOptions x, bool value) => x.TitleKeySame = value;
        public static bool L(this SeriesOptions x) => x.BrushKeySame;
        public static void D(this SeriesOptions x, bool value) => x.BrushKeySame = value;
        public static bool l(this SeriesOptions x) => x.XOffsetSame;
        public static void d(this SeriesOptions x, bool value) => x.XOffsetSame = value;
        public static bool M(this SeriesOptions x) => x.BrushTextSame;
        public static void E(this SeriesOptions x, bool value) => x.BrushTextSame = value;
        public static bool m(this SeriesOptions x) => x.YOffsetSame;
        public static void e(this SeriesOptions x, bool value) => x.YOffsetSame = value;
        public static bool N(this SeriesOptions x) => x.WidthSame;
        public static void F(this SeriesOptions x, bool value) => x.WidthSame = value;
        public static bool n(this SeriesOptions x) => x.HeightSame;
        public static void f(this SeriesOptions x, bool value) => x.HeightSame = value;
        public static bool O(this SeriesOptions x) => x.BrushSame;
        public static void G(this SeriesOptions x, bool value) => x.BrushSame = value;
        public static bool o(this SeriesOptions x) => x.RevisionMismatch;
        public static void g(this SeriesOptions x, bool value) => x.RevisionMismatch = value;
        public static void P(this SeriesOptions x) => x.RebuildLinks();
        public static void A(this SeriesOptions x, SeriesOptions p0) => x.CopyFrom(p0);
        public static void A(this SeriesOptions x, SeriesOptions p0, bool p1) => x.UpdateChangeFlags(p0, p1);
        public static void A(this SeriesOptions x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this SeriesOptions x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
    }
}

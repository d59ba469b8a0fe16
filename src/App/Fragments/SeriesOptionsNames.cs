using App.Naming;
using App.Text.Railings;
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
        public static string C(this SeriesOptions x) => x.NameKey();
        public static void A(this SeriesOptions x, string p0) => x.SetNameKey(p0);
        public static string c(this SeriesOptions x) => x.PageKey();
        public static void a(this SeriesOptions x, string p0) => x.SetPageKey(p0);
        public static string D(this SeriesOptions x) => x.TitleKey();
        public static void B(this SeriesOptions x, string p0) => x.SetTitleKey(p0);
        public static string d(this SeriesOptions x) => x.BrushKey();
        public static void b(this SeriesOptions x, string p0) => x.SetBrushKey(p0);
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
        public static bool o(this SeriesOptions x) => x.RevisionMismatch;
    }
}

using App.Naming;
using App.Text.Part006;
using H;
using System.Collections;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;
using System;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls BendTail's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class BendTailNames
    {
        // The bend builder's readable names (ComputeTailLength: the tail's length counts only while its state is 0): the
        // state the first index (the first of the two 0/1 choices the posts' favourites keep as H1/H2; the builder's
        // toggles test both for 1), the length the first size (the part above the handrail, "A oben" in the favourites).
        public static int GetState(this BendTail x) => x.GetStartIndex();
        public static double GetLength(this BendTail x) => x.GetBarWidth();
        public static int A(this BendTail x) => x.GetStartIndex();
        public static int a(this BendTail x) => x.GetStartIndex();
        public static void A(this BendTail x, int p0) => x.SetStartIndex(p0);
        public static void A(this BendTail x, XmlNode p0) => x.LoadXml(p0);
        public static void A(this BendTail x, XmlNode p0, string p1) => x.SaveXml(p0, p1);
        public static int B(this BendTail x) => x.GetEndIndex();
        public static void a(this BendTail x, int p0) => x.SetEndIndex(p0);
        public static double b(this BendTail x) => x.GetBarWidth();
        public static void A(this BendTail x, double p0) => x.SetBarWidth(p0);
        public static double C(this BendTail x) => x.GetBarGap();
        public static void a(this BendTail x, double p0) => x.SetBarGap(p0);
        public static double c(this BendTail x) => x.GetMarkerSize();
        public static void B(this BendTail x, double p0) => x.SetMarkerSize(p0);
        public static double D(this BendTail x) => x.GetLineWidth();
        public static void b(this BendTail x, double p0) => x.SetLineWidth(p0);
        public static int d(this BendTail x) => x.GetPrecision();
        public static void B(this BendTail x, int p0) => x.SetPrecision(p0);
        public static Gui.BendConstants.EdgeKind E(this BendTail x) => x.GetMarkerShape();
        public static void A(this BendTail x, Gui.BendConstants.EdgeKind p0) => x.SetMarkerShape(p0);
        public static Gui.BendConstants.SurfaceKind e(this BendTail x) => x.GetLabelPosition();
        public static void A(this BendTail x, Gui.BendConstants.SurfaceKind p0) => x.SetLabelPosition(p0);
        public static bool F(this BendTail x) => x.StartIndexSet;
        public static void A(this BendTail x, bool value) => x.StartIndexSet = value;
        public static bool f(this BendTail x) => x.EndIndexSet;
        public static void a(this BendTail x, bool value) => x.EndIndexSet = value;
        public static bool G(this BendTail x) => x.BarWidthSet;
        public static void B(this BendTail x, bool value) => x.BarWidthSet = value;
        public static bool g(this BendTail x) => x.BarGapSet;
        public static void b(this BendTail x, bool value) => x.BarGapSet = value;
        public static bool H(this BendTail x) => x.MarkerSizeSet;
        public static void C(this BendTail x, bool value) => x.MarkerSizeSet = value;
        public static bool h(this BendTail x) => x.LineWidthSet;
        public static void c(this BendTail x, bool value) => x.LineWidthSet = value;
        public static bool I(this BendTail x) => x.MarkerShapeSet;
        public static void D(this BendTail x, bool value) => x.MarkerShapeSet = value;
        public static bool i(this BendTail x) => x.LabelPositionSet;
        public static void d(this BendTail x, bool value) => x.LabelPositionSet = value;
        public static bool J(this BendTail x) => x.Dirty;
        public static void E(this BendTail x, bool value) => x.Dirty = value;
        public static void A(this BendTail x, BendTail p0) => x.CopyFrom(p0);
        public static void A(this BendTail x, BendTail p0, bool p1) => x.MarkChanges(p0, p1);
    }
}

using App.Naming;
using App.Text.Railings;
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
        public static void A(this BendTail x, int p0) => x.SetStartIndex(p0);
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
    }
}

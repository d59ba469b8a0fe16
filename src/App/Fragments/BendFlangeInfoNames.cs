using App.Naming;
using App.Text.Railings;
using Gui;
using H;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls BendFlangeInfo's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// The getters the railing code copies a flange's values by (BendLineBuilder.CopyParameters: each setter given its own
    /// getter: a(D()), b(f()), B(e()), A(A()), A(b()), A(c())) and reads the infill's stage and thickness by (b(), e())
    /// are its six values in order: A the line type, b the stage (arrow type), c/D the first/second height, e the gap,
    /// f the third height.
    /// </summary>
    public static class BendFlangeInfoNames
    {
        public static BendConstants.ModeKind A(this BendFlangeInfo x) => x.GetLineType();
        public static void A(this BendFlangeInfo x, BendConstants.ModeKind p0) => x.SetLineType(p0);
        public static BendConstants.StageKind b(this BendFlangeInfo x) => x.GetArrowType();
        public static void A(this BendFlangeInfo x, BendConstants.StageKind p0) => x.SetArrowType(p0);
        public static double c(this BendFlangeInfo x) => x.GetHeight1();
        public static double D(this BendFlangeInfo x) => x.GetHeight2();
        public static void A(this BendFlangeInfo x, double p0) => x.SetHeight1(p0);
        public static void a(this BendFlangeInfo x, double p0) => x.SetHeight2(p0);
        public static double e(this BendFlangeInfo x) => x.GetGap();
        public static void B(this BendFlangeInfo x, double p0) => x.SetGap(p0);
        public static double f(this BendFlangeInfo x) => x.GetHeight3();
        public static void b(this BendFlangeInfo x, double p0) => x.SetHeight3(p0);
        public static void A(this BendFlangeInfo x, BendFlangeInfo p0) => x.ApplyOverrides(p0);
        public static void A(this BendFlangeInfo x, BendFlangeInfo p0, bool p1) => x.MarkDifferences(p0, p1);
    }
}

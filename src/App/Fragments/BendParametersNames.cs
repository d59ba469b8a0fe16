using App.Naming;
using App.Text.Railings;
using Gui;
using H;
using System.Linq;
using System.Xml.Serialization;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls BendParameters's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class BendParametersNames
    {
        public static double A(this BendParameters x) => x.GetDurability();
        public static double b(this BendParameters x) => x.GetSpeed();
        public static void a(this BendParameters x, double p0) => x.SetSpeed(p0);
        public static double c(this BendParameters x) => x.GetAcceleration();
        public static void B(this BendParameters x, double p0) => x.SetAcceleration(p0);
        public static double d(this BendParameters x) => x.GetArmor();
        public static void b(this BendParameters x, double p0) => x.SetArmor(p0);
        public static double e(this BendParameters x) => x.GetShield();
        public static void C(this BendParameters x, double p0) => x.SetShield(p0);
        public static double f(this BendParameters x) => x.GetRegeneration();
        public static void c(this BendParameters x, double p0) => x.SetRegeneration(p0);
        public static int g(this BendParameters x) => x.GetCount();
        public static void A(this BendParameters x, int p0) => x.SetCount(p0);
        public static double h(this BendParameters x) => x.GetRange();
        public static void D(this BendParameters x, double p0) => x.SetRange(p0);
        public static BendConstants.CheckMode J(this BendParameters x) => x.GetCategory();
        public static void A(this BendParameters x, BendConstants.CheckMode p0) => x.SetCategory(p0);
        public static string j(this BendParameters x) => x.GetCode();
        public static void A(this BendParameters x, string p0) => x.SetCode(p0);
        public static string K(this BendParameters x) => x.GetTitle();
        public static void a(this BendParameters x, string p0) => x.SetTitle(p0);
        public static string k(this BendParameters x) => x.GetDescription();
        public static void B(this BendParameters x, string p0) => x.SetDescription(p0);
        public static BendConstants.LayoutKind L(this BendParameters x) => x.GetKind();
        public static void A(this BendParameters x, BendConstants.LayoutKind p0) => x.SetKind(p0);
        public static BendConstants.DimensionSettings m(this BendParameters x) => x.GetMode();
        public static void A(this BendParameters x, BendConstants.DimensionSettings p0) => x.SetMode(p0);
        public static BendConstants.AlignMode n(this BendParameters x) => x.GetTier();
        public static void A(this BendParameters x, BendConstants.AlignMode p0) => x.SetTier(p0);
        public static void A(this BendParameters x, BendConstants.DirectionKind p0) => x.SetPhase(p0);
        // The setup's flag takes no name here (as a group's Dirty flag takes none): T() is the faction (the
        // connector builder resolves its label by the category and T()), t() the weight (a number it hands to the part).
        public static CurveKind T(this BendParameters x) => x.GetFaction();
        public static double t(this BendParameters x) => x.GetWeight();
        public static void A(this BendParameters x, CurveKind p0) => x.SetFaction(p0);
        public static void E(this BendParameters x, double p0) => x.SetWeight(p0);
        public static void A(this BendParameters x, BendParameters p0) => x.CopyEnabledFrom(p0);
        public static void A(this BendParameters x, BendParameters p0, bool p1) => x.MarkDifferencesFrom(p0, p1);

        // The railing code's names of the two stored offsets (BendLineBuilder.ComputeValue/ComputeValueAlt give them back
        // unless computed: start offset, other offset), b() and c() here, as the row counts take both off the height A().
        public static double GetPrimaryValue(this BendParameters x) => x.GetSpeed();
        public static double GetSecondaryValue(this BendParameters x) => x.GetAcceleration();
    }
}

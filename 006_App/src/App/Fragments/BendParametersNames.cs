using App.Naming;
using App.Text.Part006;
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
        public static double a(this BendParameters x) => x.GetDurability();
        public static void A(this BendParameters x, double p0) => x.SetDurability(p0);
        public static bool B(this BendParameters x) => x.DurabilityIncluded;
        public static void A(this BendParameters x, bool value) => x.DurabilityIncluded = value;
        public static double b(this BendParameters x) => x.GetSpeed();
        public static void a(this BendParameters x, double p0) => x.SetSpeed(p0);
        public static bool C(this BendParameters x) => x.SpeedIncluded;
        public static void a(this BendParameters x, bool value) => x.SpeedIncluded = value;
        public static double c(this BendParameters x) => x.GetAcceleration();
        public static void B(this BendParameters x, double p0) => x.SetAcceleration(p0);
        public static bool D(this BendParameters x) => x.AccelerationIncluded;
        public static void B(this BendParameters x, bool value) => x.AccelerationIncluded = value;
        public static double d(this BendParameters x) => x.GetArmor();
        public static void b(this BendParameters x, double p0) => x.SetArmor(p0);
        public static bool E(this BendParameters x) => x.ArmorIncluded;
        public static void b(this BendParameters x, bool value) => x.ArmorIncluded = value;
        public static double e(this BendParameters x) => x.GetShield();
        public static void C(this BendParameters x, double p0) => x.SetShield(p0);
        public static bool F(this BendParameters x) => x.ShieldIncluded;
        public static void C(this BendParameters x, bool value) => x.ShieldIncluded = value;
        public static double f(this BendParameters x) => x.GetRegeneration();
        public static void c(this BendParameters x, double p0) => x.SetRegeneration(p0);
        public static bool G(this BendParameters x) => x.RegenerationIncluded;
        public static void c(this BendParameters x, bool value) => x.RegenerationIncluded = value;
        public static int g(this BendParameters x) => x.GetCount();
        public static void A(this BendParameters x, int p0) => x.SetCount(p0);
        public static bool H(this BendParameters x) => x.CountIncluded;
        public static void D(this BendParameters x, bool value) => x.CountIncluded = value;
        public static double h(this BendParameters x) => x.GetRange();
        public static void D(this BendParameters x, double p0) => x.SetRange(p0);
        public static bool I(this BendParameters x) => x.RangeIncluded;
        public static void d(this BendParameters x, bool value) => x.RangeIncluded = value;
        public static int i(this BendParameters x) => x.Capacity;
        public static void a(this BendParameters x, int value) => x.Capacity = value;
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
        public static bool l(this BendParameters x) => x.KindIncluded;
        public static void E(this BendParameters x, bool value) => x.KindIncluded = value;
        public static bool M(this BendParameters x) => x.SpecialModeIncluded;
        public static void e(this BendParameters x, bool value) => x.SpecialModeIncluded = value;
        public static BendConstants.DimensionSettings m(this BendParameters x) => x.GetMode();
        public static void A(this BendParameters x, BendConstants.DimensionSettings p0) => x.SetMode(p0);
        public static bool N(this BendParameters x) => x.CategoryModeIncluded;
        public static void F(this BendParameters x, bool value) => x.CategoryModeIncluded = value;
        public static BendConstants.AlignMode n(this BendParameters x) => x.GetTier();
        public static void A(this BendParameters x, BendConstants.AlignMode p0) => x.SetTier(p0);
        public static bool O(this BendParameters x) => x.TierIncluded;
        public static void f(this BendParameters x, bool value) => x.TierIncluded = value;
        public static bool o(this BendParameters x) => x.ExtraIncluded;
        public static void G(this BendParameters x, bool value) => x.ExtraIncluded = value;
        public static BendConstants.DirectionKind P(this BendParameters x) => x.GetPhase();
        public static void A(this BendParameters x, BendConstants.DirectionKind p0) => x.SetPhase(p0);
        public static bool p(this BendParameters x) => x.PhaseIncluded;
        public static void g(this BendParameters x, bool value) => x.PhaseIncluded = value;
        public static bool Q(this BendParameters x) => x.ExtrasIncluded;
        public static void H(this BendParameters x, bool value) => x.ExtrasIncluded = value;
        public static DirectionAnchor q(this BendParameters x) => x.Extras;
        public static void A(this BendParameters x, DirectionAnchor value) => x.Extras = value;
        public static bool R(this BendParameters x) => x.BonusIncluded;
        public static void h(this BendParameters x, bool value) => x.BonusIncluded = value;
        public static double r(this BendParameters x) => x.Bonus;
        public static void d(this BendParameters x, double value) => x.Bonus = value;
        public static ProbeSettings S(this BendParameters x) => x.Profile;
        public static void A(this BendParameters x, ProbeSettings value) => x.Profile = value;
        public static Tint s(this BendParameters x) => x.Setup;
        public static void A(this BendParameters x, Tint value) => x.Setup = value;
        // The setup's flag takes no name here (as a group's Dirty flag takes none): T() is the faction (the
        // connector builder resolves its label by the category and T()), t() the weight (a number it hands to the part).
        public static CurveKind T(this BendParameters x) => x.GetFaction();
        public static void I(this BendParameters x, bool value) => x.SetupIncluded = value;
        public static double t(this BendParameters x) => x.GetWeight();
        public static void A(this BendParameters x, CurveKind p0) => x.SetFaction(p0);
        public static double U(this BendParameters x) => x.GetWeight();
        public static void E(this BendParameters x, double p0) => x.SetWeight(p0);
        public static bool u(this BendParameters x) => x.WeightIncluded;
        public static void i(this BendParameters x, bool value) => x.WeightIncluded = value;
        public static void A(this BendParameters x, BendParameters p0) => x.CopyEnabledFrom(p0);
        public static void A(this BendParameters x, BendParameters p0, bool p1) => x.MarkDifferencesFrom(p0, p1);
        public static void A(this BendParameters x, System.Xml.XmlNode p0) => x.LoadFromXml(p0);
        public static void A(this BendParameters x, System.Xml.XmlNode p0, string p1) => x.SaveToXml(p0, p1);

        // The railing code's names of the two stored offsets (BendLineBuilder.ComputeValue/ComputeValueAlt give them back
        // unless computed: start offset, other offset), b() and c() here, as the row counts take both off the height A().
        public static double GetPrimaryValue(this BendParameters x) => x.GetSpeed();
        public static double GetSecondaryValue(this BendParameters x) => x.GetAcceleration();
    }
}

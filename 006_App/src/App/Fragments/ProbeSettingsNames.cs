using App.Text.Part006;
using Gui;
using H;
using J;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ProbeSettings's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class ProbeSettingsNames
    {
        public static string A(this ProbeSettings x) => x.GetPrimaryLabel();
        public static string a(this ProbeSettings x) => x.GetPrimaryLabel();
        public static void A(this ProbeSettings x, string p0) => x.SetPrimaryLabel(p0);
        public static string B(this ProbeSettings x) => x.GetSecondaryLabel();
        public static void a(this ProbeSettings x, string p0) => x.SetSecondaryLabel(p0);
        public static string b(this ProbeSettings x) => x.GetTertiaryLabel();
        public static void B(this ProbeSettings x, string p0) => x.SetTertiaryLabel(p0);
        public static string C(this ProbeSettings x) => x.GetQuaternaryLabel();
        public static void b(this ProbeSettings x, string p0) => x.SetQuaternaryLabel(p0);
        public static string c(this ProbeSettings x) => x.GetQuinaryLabel();
        public static void C(this ProbeSettings x, string p0) => x.SetQuinaryLabel(p0);
        public static string D(this ProbeSettings x) => x.GetSenaryLabel();
        public static void c(this ProbeSettings x, string p0) => x.SetSenaryLabel(p0);
        public static string d(this ProbeSettings x) => x.GetPrimaryValue();
        public static void D(this ProbeSettings x, string p0) => x.SetPrimaryValue(p0);
        public static string E(this ProbeSettings x) => x.GetSecondaryValue();
        public static void d(this ProbeSettings x, string p0) => x.SetSecondaryValue(p0);
        public static string e(this ProbeSettings x) => x.GetTertiaryValue();
        public static void E(this ProbeSettings x, string p0) => x.SetTertiaryValue(p0);
        public static string F(this ProbeSettings x) => x.GetQuaternaryValue();
        public static void e(this ProbeSettings x, string p0) => x.SetQuaternaryValue(p0);
        public static string f(this ProbeSettings x) => x.GetQuinaryValue();
        public static void F(this ProbeSettings x, string p0) => x.SetQuinaryValue(p0);
        public static string G(this ProbeSettings x) => x.GetSenaryValue();
        public static void f(this ProbeSettings x, string p0) => x.SetSenaryValue(p0);
        public static ParameterValue g(this ProbeSettings x) => x.PrimaryBinding;
        public static void A(this ProbeSettings x, ParameterValue value) => x.PrimaryBinding = value;
        public static ParameterValue H(this ProbeSettings x) => x.SecondaryBinding;
        public static void a(this ProbeSettings x, ParameterValue value) => x.SecondaryBinding = value;
        public static ParameterValue h(this ProbeSettings x) => x.TertiaryBinding;
        public static void B(this ProbeSettings x, ParameterValue value) => x.TertiaryBinding = value;
        public static ParameterValue I(this ProbeSettings x) => x.QuaternaryBinding;
        public static void b(this ProbeSettings x, ParameterValue value) => x.QuaternaryBinding = value;
        public static ParameterValue i(this ProbeSettings x) => x.QuinaryBinding;
        public static void C(this ProbeSettings x, ParameterValue value) => x.QuinaryBinding = value;
        public static ParameterValue J(this ProbeSettings x) => x.SenaryBinding;
        public static void c(this ProbeSettings x, ParameterValue value) => x.SenaryBinding = value;
        public static double j(this ProbeSettings x) => x.GetReading1();
        public static void A(this ProbeSettings x, double p0) => x.SetReading1(p0);
        public static double K(this ProbeSettings x) => x.GetReading2();
        public static void a(this ProbeSettings x, double p0) => x.SetReading2(p0);
        public static double k(this ProbeSettings x) => x.GetReading3();
        public static void B(this ProbeSettings x, double p0) => x.SetReading3(p0);
        public static double L(this ProbeSettings x) => x.GetReading4();
        public static void b(this ProbeSettings x, double p0) => x.SetReading4(p0);
        public static double l(this ProbeSettings x) => x.GetReading5();
        public static void C(this ProbeSettings x, double p0) => x.SetReading5(p0);
        public static double M(this ProbeSettings x) => x.GetReading6();
        public static void c(this ProbeSettings x, double p0) => x.SetReading6(p0);
        public static bool m(this ProbeSettings x) => x.Reading1Changed;
        public static void A(this ProbeSettings x, bool value) => x.Reading1Changed = value;
        public static bool N(this ProbeSettings x) => x.Reading2Changed;
        public static void a(this ProbeSettings x, bool value) => x.Reading2Changed = value;
        public static bool n(this ProbeSettings x) => x.Reading3Changed;
        public static void B(this ProbeSettings x, bool value) => x.Reading3Changed = value;
        public static bool O(this ProbeSettings x) => x.Reading4Changed;
        public static void b(this ProbeSettings x, bool value) => x.Reading4Changed = value;
        public static bool o(this ProbeSettings x) => x.Reading5Changed;
        public static void C(this ProbeSettings x, bool value) => x.Reading5Changed = value;
        public static bool P(this ProbeSettings x) => x.Reading6Changed;
        public static void c(this ProbeSettings x, bool value) => x.Reading6Changed = value;
        public static bool p(this ProbeSettings x) => x.PrimaryValueChanged;
        public static void D(this ProbeSettings x, bool value) => x.PrimaryValueChanged = value;
        public static bool Q(this ProbeSettings x) => x.SecondaryValueChanged;
        public static void d(this ProbeSettings x, bool value) => x.SecondaryValueChanged = value;
        public static bool q(this ProbeSettings x) => x.TertiaryValueChanged;
        public static void E(this ProbeSettings x, bool value) => x.TertiaryValueChanged = value;
        public static bool R(this ProbeSettings x) => x.QuaternaryValueChanged;
        public static void e(this ProbeSettings x, bool value) => x.QuaternaryValueChanged = value;
        public static bool r(this ProbeSettings x) => x.QuinaryValueChanged;
        public static void F(this ProbeSettings x, bool value) => x.QuinaryValueChanged = value;
        public static bool S(this ProbeSettings x) => x.SenaryValueChanged;
        public static void f(this ProbeSettings x, bool value) => x.SenaryValueChanged = value;
        public static bool s(this ProbeSettings x) => x.PrimaryLabelChanged;
        public static void G(this ProbeSettings x, bool value) => x.PrimaryLabelChanged = value;
        public static bool T(this ProbeSettings x) => x.SecondaryLabelChanged;
        public static void g(this ProbeSettings x, bool value) => x.SecondaryLabelChanged = value;
        public static bool t(this ProbeSettings x) => x.TertiaryLabelChanged;
        public static void H(this ProbeSettings x, bool value) => x.TertiaryLabelChanged = value;
        public static bool U(this ProbeSettings x) => x.QuaternaryLabelChanged;
        public static void h(this ProbeSettings x, bool value) => x.QuaternaryLabelChanged = value;
        public static bool u(this ProbeSettings x) => x.QuinaryLabelChanged;
        public static void I(this ProbeSettings x, bool value) => x.QuinaryLabelChanged = value;
        public static bool V(this ProbeSettings x) => x.SenaryLabelChanged;
        public static void i(this ProbeSettings x, bool value) => x.SenaryLabelChanged = value;
        public static bool v(this ProbeSettings x) => x.RevisionChanged;
        public static void J(this ProbeSettings x, bool value) => x.RevisionChanged = value;
        public static void W(this ProbeSettings x) => x.InitializeBindings();
        public static void A(this ProbeSettings x, ProbeSettings p0) => x.CopyFrom(p0);
        public static void A(this ProbeSettings x, ProbeSettings p0, bool p1) => x.UpdateChangeFlags(p0, p1);
        public static void A(this ProbeSettings x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this ProbeSettings x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
    }
}

using App.Text.Railings;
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
        public static bool v(this ProbeSettings x) => x.RevisionChanged;
        public static void A(this ProbeSettings x, ProbeSettings p0) => x.CopyFrom(p0);
        public static void A(this ProbeSettings x, ProbeSettings p0, bool p1) => x.UpdateChangeFlags(p0, p1);
    }
}

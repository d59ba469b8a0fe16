using App.Naming;
using App.Text.Part006;
using H;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls SecondaryModel's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class SecondaryModelNames
    {
        public static int A(this SecondaryModel x) => x.GetFirstCount();
        public static int a(this SecondaryModel x) => x.GetFirstCount();
        public static void A(this SecondaryModel x, int p0) => x.SetFirstCount(p0);
        public static int B(this SecondaryModel x) => x.GetSecondCount();
        public static void a(this SecondaryModel x, int p0) => x.SetSecondCount(p0);
        public static int b(this SecondaryModel x) => x.GetThirdCount();
        public static void B(this SecondaryModel x, int p0) => x.SetThirdCount(p0);
        public static int C(this SecondaryModel x) => x.GetFourthCount();
        public static void b(this SecondaryModel x, int p0) => x.SetFourthCount(p0);
        public static bool c(this SecondaryModel x) => x.FirstCountChanged;
        public static void A(this SecondaryModel x, bool value) => x.FirstCountChanged = value;
        public static bool D(this SecondaryModel x) => x.SecondCountChanged;
        public static void a(this SecondaryModel x, bool value) => x.SecondCountChanged = value;
        public static bool d(this SecondaryModel x) => x.ThirdCountChanged;
        public static void B(this SecondaryModel x, bool value) => x.ThirdCountChanged = value;
        public static bool E(this SecondaryModel x) => x.FourthCountChanged;
        public static void b(this SecondaryModel x, bool value) => x.FourthCountChanged = value;
        public static bool e(this SecondaryModel x) => x.RevisionChanged;
        public static void C(this SecondaryModel x, bool value) => x.RevisionChanged = value;
        public static void A(this SecondaryModel x, SecondaryModel p0) => x.CopyFrom(p0);
        public static void A(this SecondaryModel x, SecondaryModel p0, bool p1) => x.UpdateChangeFlags(p0, p1);
        public static void A(this SecondaryModel x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this SecondaryModel x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
    }
}

using App.Naming;
using App.Text.Railings;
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
        public static void A(this SecondaryModel x, int p0) => x.SetFirstCount(p0);
        public static int B(this SecondaryModel x) => x.GetSecondCount();
        public static void a(this SecondaryModel x, int p0) => x.SetSecondCount(p0);
        public static int b(this SecondaryModel x) => x.GetThirdCount();
        public static void B(this SecondaryModel x, int p0) => x.SetThirdCount(p0);
        public static int C(this SecondaryModel x) => x.GetFourthCount();
        public static void b(this SecondaryModel x, int p0) => x.SetFourthCount(p0);
    }
}

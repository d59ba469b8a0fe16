using App.Naming;
using App.Text.Part006;
using H;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls RangeSetting's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class RangeSettingNames
    {
        public static double A(this RangeSetting x) => x.GetMinimum();
        public static double a(this RangeSetting x) => x.GetMinimum();
        public static void A(this RangeSetting x, double p0) => x.SetMinimum(p0);
        public static double B(this RangeSetting x) => x.GetMaximum();
        public static void a(this RangeSetting x, double p0) => x.SetMaximum(p0);
        public static bool b(this RangeSetting x) => x.MinimumSet;
        public static void A(this RangeSetting x, bool value) => x.MinimumSet = value;
        public static bool C(this RangeSetting x) => x.MaximumSet;
        public static void a(this RangeSetting x, bool value) => x.MaximumSet = value;
        public static bool c(this RangeSetting x) => x.Changed;
        public static void B(this RangeSetting x, bool value) => x.Changed = value;
        public static void A(this RangeSetting x, RangeSetting p0) => x.MergeFrom(p0);
        public static void A(this RangeSetting x, RangeSetting p0, bool p1) => x.MergeFrom(p0, p1);
        public static void A(this RangeSetting x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this RangeSetting x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
    }
}

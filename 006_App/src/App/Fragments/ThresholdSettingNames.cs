using App.Naming;
using App.Text.Part006;
using H;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ThresholdSetting's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class ThresholdSettingNames
    {
        public static double A(this ThresholdSetting x) => x.GetLower();
        public static double a(this ThresholdSetting x) => x.GetLower();
        public static void A(this ThresholdSetting x, double p0) => x.SetLower(p0);
        public static bool B(this ThresholdSetting x) => x.LowerSet;
        public static void A(this ThresholdSetting x, bool value) => x.LowerSet = value;
        public static double b(this ThresholdSetting x) => x.GetUpper();
        public static void a(this ThresholdSetting x, double p0) => x.SetUpper(p0);
        public static bool C(this ThresholdSetting x) => x.UpperSet;
        public static void a(this ThresholdSetting x, bool value) => x.UpperSet = value;
        public static bool c(this ThresholdSetting x) => x.IsChanged();
        public static void B(this ThresholdSetting x, bool p0) => x.SetChanged(p0);
        public static void A(this ThresholdSetting x, ThresholdSetting p0) => x.MergeFrom(p0);
        public static void A(this ThresholdSetting x, ThresholdSetting p0, bool p1) => x.MergeFrom(p0, p1);
        public static void A(this ThresholdSetting x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this ThresholdSetting x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
    }
}

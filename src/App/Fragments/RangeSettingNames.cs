using App.Naming;
using App.Text.Railings;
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
        public static void A(this RangeSetting x, double p0) => x.SetMinimum(p0);
        public static double B(this RangeSetting x) => x.GetMaximum();
        public static void a(this RangeSetting x, double p0) => x.SetMaximum(p0);
    }
}

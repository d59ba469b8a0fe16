using App.Fragments;
using BracketSettings = App.Fragments.SeriesSettings;
using FittingSettings = App.Fragments.ProbeSettings;
using KICORE = App.Text.Part006.StringTable;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TFlex;

using ParameterDialogs;

namespace App.Fragments
{
    using Options = ParameterDialogs.Options;
    /// <summary>
    /// The names the railing code calls PostSettings's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class PostSettingsNames
    {
        public static ViewSettings A(this PostSettings x) => x.PrimarySettings;
        public static ViewSettings a(this PostSettings x) => x.PrimarySettings;
        public static void A(this PostSettings x, ViewSettings value) => x.PrimarySettings = value;
        public static ViewSettings B(this PostSettings x) => x.SecondarySettings;
        public static void a(this PostSettings x, ViewSettings value) => x.SecondarySettings = value;
        public static ModelDocument b(this PostSettings x) => x.Anchor();
        public static void A(this PostSettings x, ModelDocument p0) => x.Anchor(p0);
        public static Tint C(this PostSettings x) => x.Rail();
        public static void A(this PostSettings x, Tint p0) => x.Rail(p0);
        public static FittingSettings c(this PostSettings x) => x.Fittings();
        public static void A(this PostSettings x, FittingSettings p0) => x.Fittings(p0);
        public static BendParameters D(this PostSettings x) => x.Profile();
        public static void A(this PostSettings x, BendParameters p0) => x.Profile(p0);
        public static ThresholdSetting d(this PostSettings x) => x.Coating();
        public static void A(this PostSettings x, ThresholdSetting p0) => x.Coating(p0);
        public static BracketSettings E(this PostSettings x) => x.Bracket();
        public static void A(this PostSettings x, BracketSettings p0) => x.Bracket(p0);
        public static BendFlangeInfo e(this PostSettings x) => x.Finish();
        public static void A(this PostSettings x, BendFlangeInfo p0) => x.Finish(p0);
        public static List<Options> F(this PostSettings x) => x.Items;
        public static void A(this PostSettings x, List<Options> value) => x.Items = value;
        public static double f(this PostSettings x) => x.Length;
        public static void A(this PostSettings x, double value) => x.Length = value;
        public static double G(this PostSettings x) => x.Depth;
        public static void a(this PostSettings x, double value) => x.Depth = value;
        public static bool g(this PostSettings x) => x.NeedsUpdate;
        public static void A(this PostSettings x, bool value) => x.NeedsUpdate = value;
        public static bool H(this PostSettings x) => x.Visible();
        public static void a(this PostSettings x, bool p0) => x.Visible(p0);
        public static bool h(this PostSettings x) => x.Evaluate();
        public static void A(this PostSettings x, PostSettings p0) => x.CopyFrom(p0);
        public static void A(this PostSettings x, PostSettings p0, bool p1) => x.CopyFromWithOptions(p0, p1);
        public static void A(this PostSettings x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this PostSettings x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
    }
}

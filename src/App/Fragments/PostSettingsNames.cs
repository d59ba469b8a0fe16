using App.Fragments;
using BracketSettings = App.Fragments.SeriesSettings;
using FittingSettings = App.Fragments.ProbeSettings;
using KICORE = App.Text.Railings.StringTable;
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
        public static void A(this PostSettings x, ModelDocument p0) => x.Anchor(p0);
        public static Tint C(this PostSettings x) => x.Rail();
        public static FittingSettings c(this PostSettings x) => x.Fittings();
        public static BendParameters D(this PostSettings x) => x.Profile();
        public static ThresholdSetting d(this PostSettings x) => x.Coating();
        public static BracketSettings E(this PostSettings x) => x.Bracket();
        public static BendFlangeInfo e(this PostSettings x) => x.Finish();
        public static void A(this PostSettings x, BendFlangeInfo p0) => x.Finish(p0);
        public static void A(this PostSettings x, double value) => x.Length = value;
        public static void A(this PostSettings x, PostSettings p0) => x.CopyFrom(p0);
    }
}

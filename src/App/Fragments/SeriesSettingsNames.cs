using App.Naming;
using App.Text.Railings;
using H;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;
using System;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls SeriesSettings's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class SeriesSettingsNames
    {
        public static RangeSetting A(this SeriesSettings x) => x.GetSeries();
        public static SecondaryModel B(this SeriesSettings x) => x.GetStyle();
        public static void A(this SeriesSettings x, SeriesSettings p0) => x.CopyFrom(p0);
        public static void A(this SeriesSettings x, SeriesSettings p0, bool p1) => x.MarkChanges(p0, p1);
    }
}

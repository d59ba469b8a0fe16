using App.Fragments.Railings;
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
    /// The names the railing code calls Frame's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// Its seven part getters run A, B, b, C, c, D, d (the flag Dirty apart), as their callers read them: D() the post
    /// (a BendFlangeInfo: IsConnectorType's second value) and d() the rail settings (a BendParameters: its first, and
    /// its row count clw).
    /// </summary>
    public static class FrameNames
    {
        public static ModelSettings A(this Frame x) => x.GetGeneral();
        public static SettingsProfile B(this Frame x) => x.GetAxis();
        public static BendTail b(this Frame x) => x.GetChart();
        public static LinearDimension C(this Frame x) => x.GetLayout();
        public static PrimaryModel c(this Frame x) => x.GetIndex();
        public static void A(this Frame x, XmlNode p0) => x.LoadXml(p0);
        public static void A(this Frame x, XmlNode p0, string p1) => x.SaveXml(p0, p1);
        public static BendFlangeInfo D(this Frame x) => x.GetTitle();
        public static BendParameters d(this Frame x) => x.GetExport();
        public static void A(this Frame x, BendParameters p0) => x.SetExport(p0);
        public static void A(this Frame x, Frame p0) => x.CopyFrom(p0);
        public static void A(this Frame x, Frame p0, bool p1) => x.MarkChanges(p0, p1);
    }
}

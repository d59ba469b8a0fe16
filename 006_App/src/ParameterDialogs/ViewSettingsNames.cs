using App.Fragments;
using App.Naming;
using App.Text.Part006;
using Gui;
using H;
using J;
using System.Collections;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml;

using ParameterDialogs;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ViewSettings's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class ViewSettingsNames
    {
        public static BendConstants.CheckMode A(this ViewSettings x) => x.GetMode();
        public static BendConstants.CheckMode a(this ViewSettings x) => x.GetMode();
        public static void A(this ViewSettings x, BendConstants.CheckMode p0) => x.SetMode(p0);
        public static double B(this ViewSettings x) => x.Pitch;
        public static void A(this ViewSettings x, double value) => x.Pitch = value;
        public static double b(this ViewSettings x) => x.GetOffset();
        public static void a(this ViewSettings x, double p0) => x.SetOffset(p0);
        public static double C(this ViewSettings x) => x.GetZoom();
        public static void B(this ViewSettings x, double p0) => x.SetZoom(p0);
        public static double c(this ViewSettings x) => x.MaxYaw;
        public static void b(this ViewSettings x, double value) => x.MaxYaw = value;
        public static double D(this ViewSettings x) => x.MaxPitch;
        public static void C(this ViewSettings x, double value) => x.MaxPitch = value;
        public static int d(this ViewSettings x) => x.FirstIndex;
        public static void A(this ViewSettings x, int value) => x.FirstIndex = value;
        public static int E(this ViewSettings x) => x.LastIndex;
        public static void a(this ViewSettings x, int value) => x.LastIndex = value;
        public static int e(this ViewSettings x) => x.Repeat;
        public static void B(this ViewSettings x, int value) => x.Repeat = value;
        public static Frame F(this ViewSettings x) => x.GetFrame();
        public static void A(this ViewSettings x, Frame p0) => x.SetFrame(p0);
        public static SeriesOptions f(this ViewSettings x) => x.GetLabel();
        public static void A(this ViewSettings x, SeriesOptions p0) => x.SetLabel(p0);
        public static Tint G(this ViewSettings x) => x.GetTint();
        public static void A(this ViewSettings x, Tint p0) => x.SetTint(p0);
        public static bool g(this ViewSettings x) => x.IsModeSet;
        public static void A(this ViewSettings x, bool value) => x.IsModeSet = value;
        public static bool H(this ViewSettings x) => x.IsPitchSet;
        public static void a(this ViewSettings x, bool value) => x.IsPitchSet = value;
        public static bool h(this ViewSettings x) => x.IsMaxPitchSet;
        public static void B(this ViewSettings x, bool value) => x.IsMaxPitchSet = value;
        public static bool I(this ViewSettings x) => x.IsMaxYawSet;
        public static void b(this ViewSettings x, bool value) => x.IsMaxYawSet = value;
        public static bool i(this ViewSettings x) => x.IsOffsetSet;
        public static void C(this ViewSettings x, bool value) => x.IsOffsetSet = value;
        public static bool J(this ViewSettings x) => x.IsZoomSet;
        public static void c(this ViewSettings x, bool value) => x.IsZoomSet = value;
        public static bool j(this ViewSettings x) => x.IsRepeatSet;
        public static void D(this ViewSettings x, bool value) => x.IsRepeatSet = value;
        public static bool K(this ViewSettings x) => x.IsEnabled;
        public static void d(this ViewSettings x, bool value) => x.IsEnabled = value;
        public static BendDescriptor k(this ViewSettings x) => x.GetLegend();
        public static void A(this ViewSettings x, BendDescriptor p0) => x.SetLegend(p0);
        public static bool L(this ViewSettings x) => x.IsDirty;
        public static void E(this ViewSettings x, bool value) => x.IsDirty = value;
        public static void A(this ViewSettings x, ViewSettings p0) => x.CopyFrom(p0);
        public static void A(this ViewSettings x, ViewSettings p0, bool p1) => x.MergeFrom(p0, p1);
        public static void A(this ViewSettings x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this ViewSettings x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
    }
}

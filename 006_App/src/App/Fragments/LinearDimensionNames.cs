using App.Naming;
using App.Text.Part006;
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
    /// The names the railing code calls LinearDimension's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class LinearDimensionNames
    {
        public static double A(this LinearDimension x) => x.GetWidth();
        public static double a(this LinearDimension x) => x.GetWidth();
        public static void A(this LinearDimension x, double p0) => x.SetWidth(p0);
        public static double B(this LinearDimension x) => x.GetHeight();
        public static void a(this LinearDimension x, double p0) => x.SetHeight(p0);
        public static void A(this LinearDimension x, XmlNode p0) => x.LoadXml(p0);
        public static void A(this LinearDimension x, XmlNode p0, string p1) => x.SaveXml(p0, p1);
        public static double b(this LinearDimension x) => x.LeftMargin;
        public static void B(this LinearDimension x, double value) => x.LeftMargin = value;
        public static double C(this LinearDimension x) => x.TopMargin;
        public static void b(this LinearDimension x, double value) => x.TopMargin = value;
        public static bool c(this LinearDimension x) => x.WidthSet;
        public static void A(this LinearDimension x, bool value) => x.WidthSet = value;
        public static bool D(this LinearDimension x) => x.HeightSet;
        public static void a(this LinearDimension x, bool value) => x.HeightSet = value;
        public static DirectionAnchor d(this LinearDimension x) => x.Style;
        public static void A(this LinearDimension x, DirectionAnchor value) => x.Style = value;
        public static bool E(this LinearDimension x) => x.Visible;
        public static void B(this LinearDimension x, bool value) => x.Visible = value;
        public static bool e(this LinearDimension x) => x.Dirty;
        public static void b(this LinearDimension x, bool value) => x.Dirty = value;
        public static string F(this LinearDimension x) => x.Title;
        public static void A(this LinearDimension x, string value) => x.Title = value;
        public static string f(this LinearDimension x) => x.Caption;
        public static void a(this LinearDimension x, string value) => x.Caption = value;
        public static bool G(this LinearDimension x) => x.TitleSet;
        public static void C(this LinearDimension x, bool value) => x.TitleSet = value;
        public static bool g(this LinearDimension x) => x.CaptionSet;
        public static void c(this LinearDimension x, bool value) => x.CaptionSet = value;
        public static void A(this LinearDimension x, LinearDimension p0) => x.CopyFrom(p0);
        public static void A(this LinearDimension x, LinearDimension p0, bool p1) => x.MarkChanges(p0, p1);

        /// <summary>The value the offsets are computed up to (ComputeValueWithSettings; B() in ComputeOffsetFromPoint).</summary>
        public static double GetValue(this LinearDimension x) => x.GetHeight();
    }
}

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
    /// The names the railing code calls PrimaryModel's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class PrimaryModelNames
    {
        public static int A(this PrimaryModel x) => x.GetValue();
        public static int a(this PrimaryModel x) => x.GetValue();
        public static void A(this PrimaryModel x, int p0) => x.SetValue(p0);
        public static void A(this PrimaryModel x, XmlNode p0) => x.LoadXml(p0);
        public static void A(this PrimaryModel x, XmlNode p0, string p1) => x.SaveXml(p0, p1);
        public static bool B(this PrimaryModel x) => x.ValueSet;
        public static void A(this PrimaryModel x, bool value) => x.ValueSet = value;
        public static bool b(this PrimaryModel x) => x.Dirty;
        public static void a(this PrimaryModel x, bool value) => x.Dirty = value;
        public static void A(this PrimaryModel x, PrimaryModel p0) => x.CopyFrom(p0);
        public static void A(this PrimaryModel x, PrimaryModel p0, bool p1) => x.MarkChanges(p0, p1);
    }
}

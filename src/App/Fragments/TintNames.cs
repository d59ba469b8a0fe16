using App.Text.Railings;
using G;
using H;
using J;
using System.Xml.Serialization;
using System;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls Tint's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class TintNames
    {
        /// <summary>The infill dialog's names of a connector (BendParameters.Connector): its key the object key, its
        /// size the number (RailLabelNames.GetSize), manual when no catalogue part is linked (the number then being set by hand, as AngleHelper.Resolve
        /// takes it).</summary>
        extension(Tint x)
        {
            public string Key => x.GetObjectKey();
            public bool IsManual => x.LinkedObject == null;
        }

        public static ParameterValue A(this Tint x) => x.LinkedObject;
        public static ParameterValue a(this Tint x) => x.LinkedObject;
        public static void A(this Tint x, ParameterValue value) => x.LinkedObject = value;
        public static double B(this Tint x) => x.GetNumericValue();
        public static void A(this Tint x, double p0) => x.SetNumericValue(p0);
        public static string b(this Tint x) => x.GetObjectIdText();
        public static void A(this Tint x, string p0) => x.SetObjectIdText(p0);
        public static string C(this Tint x) => x.GetObjectKey();
        public static void a(this Tint x, string p0) => x.SetObjectKey(p0);
        public static bool c(this Tint x) => x.UseName;
        public static void A(this Tint x, bool value) => x.UseName = value;
        public static bool D(this Tint x) => x.UseValue;
        public static void a(this Tint x, bool value) => x.UseValue = value;
        public static bool d(this Tint x) => x.UseKey;
        public static void B(this Tint x, bool value) => x.UseKey = value;
        public static bool E(this Tint x) => x.NeedsUpdate;
        public static void b(this Tint x, bool value) => x.NeedsUpdate = value;
        public static string e(this Tint x) => x.ElementPrefix;
        public static void B(this Tint x, string value) => x.ElementPrefix = value;
        public static void F(this Tint x) => x.Relink();
        public static void A(this Tint x, Tint p0) => x.CopyFrom(p0);
        public static void A(this Tint x, Tint p0, bool p1) => x.MarkChanges(p0, p1);
        public static void A(this Tint x, System.Xml.XmlNode p0) => x.LoadFromXml(p0);
        public static void A(this Tint x, System.Xml.XmlNode p0, string p1) => x.SaveToXml(p0, p1);
    }
}

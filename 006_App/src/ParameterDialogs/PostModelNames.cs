using App.Fragments;
using KICORE = App.Text.Part006.StringTable;
using System.Linq;
using System.Xml;
using System;
using TFlex.Model.Model3D;
using TFlex.Model;
using TFlex;

using ParameterDialogs;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls PostModel's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class PostModelNames
    {
        public static FragmentBuilder A(this PostModel x) => x.Core();
        public static FragmentBuilder a(this PostModel x) => x.Core();
        public static void A(this PostModel x, FragmentBuilder p0) => x.Core(p0);
        public static ConnectorFragmentBuilder B(this PostModel x) => x.Markers();
        public static void A(this PostModel x, ConnectorFragmentBuilder p0) => x.Markers(p0);
        public static Path3D b(this PostModel x) => x.Path;
        public static void A(this PostModel x, Path3D value) => x.Path = value;
        public static I.CurveSegment C(this PostModel x) => x.Layout;
        public static void A(this PostModel x, I.CurveSegment value) => x.Layout = value;
        public static ModelDocument c(this PostModel x) => x.Frame;
        public static void A(this PostModel x, ModelDocument value) => x.Frame = value;
        public static Gui.DialogOptions D(this PostModel x) => x.Graphics;
        public static void A(this PostModel x, Gui.DialogOptions value) => x.Graphics = value;
        public static string d(this PostModel x) => x.Label();
        public static void A(this PostModel x, string value) => x.Label(value);
        public static bool E(this PostModel x) => x.IsDirty;
        public static void A(this PostModel x, bool value) => x.IsDirty = value;
        public static int e(this PostModel x) => x.Index();
        public static void A(this PostModel x, int p0) => x.Index(p0);
        public static void F(this PostModel x) => x.Bind();
        /// <summary>The manipulator's per-segment update once the neighbours' links are filled: the settings shared again (Bind:
        /// the frame takes the core settings anew).</summary>
        public static void f(this PostModel x) => x.Bind();
        public static void A(this PostModel x, Document p0) => x.Load(p0);
        public static void G(this PostModel x) => x.Release();
        public static void A(this PostModel x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this PostModel x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
        public static ModelDocument g(this PostModel x) => x.cLO;
        public static void a(this PostModel x, ModelDocument value) => x.cLO = value;
    }
}

using AngleHelper = Gui.AngleHelper;
using App.Naming;
using App.Text.Part006;
using BendKind = Gui.BendKind;
using E;
using G;
using H;
using I;
using J;
using Options = ParameterDialogs.Options;
using ParameterDialogs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using System.Xml;
using System;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D;
using TFlex.Model;
using TFlex;
using VectorMath = App.Config.VectorMath;
using a;
using e;
using i;
using j;
using BuildContext = App.Naming.BuildContext;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ConnectorFragmentBuilder's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class ConnectorFragmentBuilderNames
    {
        public static PostSettings A(this ConnectorFragmentBuilder x) => x.GetParameters();
        public static PostSettings a(this ConnectorFragmentBuilder x) => x.GetParameters();
        public static void A(this ConnectorFragmentBuilder x, PostSettings p0) => x.SetParameters(p0);
        public static PathEntryList B(this ConnectorFragmentBuilder x) => x.StartPaths;
        public static PathEntryList b(this ConnectorFragmentBuilder x) => x.ResultPaths;
        public static double C(this ConnectorFragmentBuilder x) => x.GetOriginX();
        public static void A(this ConnectorFragmentBuilder x, double p0) => x.SetOriginX(p0);
        public static double c(this ConnectorFragmentBuilder x) => x.GetOriginY();
        public static void a(this ConnectorFragmentBuilder x, double p0) => x.SetOriginY(p0);
        public static List<Fragment3D> D(this ConnectorFragmentBuilder x) => x.Fragments;
        public static void A(this ConnectorFragmentBuilder x, List<Fragment3D> value) => x.Fragments = value;
        public static Document d(this ConnectorFragmentBuilder x) => x.ModelDocument;
        public static void A(this ConnectorFragmentBuilder x, Document value) => x.ModelDocument = value;
        public static bool E(this ConnectorFragmentBuilder x) => x.IsRebuilt;
        public static void A(this ConnectorFragmentBuilder x, bool value) => x.IsRebuilt = value;
        public static Model3DObjectGroup e(this ConnectorFragmentBuilder x) => x.SubGroup;
        public static void A(this ConnectorFragmentBuilder x, Model3DObjectGroup value) => x.SubGroup = value;
        public static ModelObject F(this ConnectorFragmentBuilder x) => x.FirstObject;
        public static void A(this ConnectorFragmentBuilder x, ModelObject value) => x.FirstObject = value;
        public static ModelObject f(this ConnectorFragmentBuilder x) => x.SecondObject;
        public static void a(this ConnectorFragmentBuilder x, ModelObject value) => x.SecondObject = value;
        public static int G(this ConnectorFragmentBuilder x) => x.GetFragmentPairCount();
        public static Model3DObjectGroup g(this ConnectorFragmentBuilder x) => x.FragmentGroup;
        public static void a(this ConnectorFragmentBuilder x, Model3DObjectGroup value) => x.FragmentGroup = value;
        public static Fragment3D H(this ConnectorFragmentBuilder x) => x.FirstFragment;
        public static void A(this ConnectorFragmentBuilder x, Fragment3D value) => x.FirstFragment = value;
        public static Fragment3D h(this ConnectorFragmentBuilder x) => x.SecondFragment;
        public static void a(this ConnectorFragmentBuilder x, Fragment3D value) => x.SecondFragment = value;
        public static BuildContext I(this ConnectorFragmentBuilder x) => x.DisplaySettings;
        public static void A(this ConnectorFragmentBuilder x, BuildContext value) => x.DisplaySettings = value;
        public static bool i(this ConnectorFragmentBuilder x) => x.SkipRefresh;
        public static void a(this ConnectorFragmentBuilder x, bool value) => x.SkipRefresh = value;
        public static bool J(this ConnectorFragmentBuilder x) => x.ProcessEvents;
        public static void B(this ConnectorFragmentBuilder x, bool value) => x.ProcessEvents = value;
        public static bool j(this ConnectorFragmentBuilder x) => x.NeedsUpdate;
        public static void b(this ConnectorFragmentBuilder x, bool value) => x.NeedsUpdate = value;
        public static string K(this ConnectorFragmentBuilder x) => x.GetNamePrefix();
        public static void A(this ConnectorFragmentBuilder x, string p0) => x.SetNamePrefix(p0);
        public static int k(this ConnectorFragmentBuilder x) => x.FragmentTotal;
        public static void L(this ConnectorFragmentBuilder x) => x.ResetGroups();
        public static bool l(this ConnectorFragmentBuilder x) => x.HasPaths();
        public static Path3D M(this ConnectorFragmentBuilder x) => x.GetFirstPath();
        public static void m(this ConnectorFragmentBuilder x) => x.RemoveLastPath();
        public static void B(this ConnectorFragmentBuilder x, ModelObject p0) => x.RemovePathOf(p0);
        public static void A(this ConnectorFragmentBuilder x, Path3D p0, ModelObject p1, BendConstants.DimensionOptions p2) => x.AddPath(p0, p1, p2);
        public static void N(this ConnectorFragmentBuilder x) => x.BuildResultPaths();
        public static void n(this ConnectorFragmentBuilder x) => x.ClearAll();
        public static void O(this ConnectorFragmentBuilder x) => x.ClearObjects();
        public static void o(this ConnectorFragmentBuilder x) => x.ReleaseFragments();
        public static void P(this ConnectorFragmentBuilder x) => x.ClearFragmentList();
        public static void p(this ConnectorFragmentBuilder x) => x.FlushPending();
        public static void a(this ConnectorFragmentBuilder x, Document p0) => x.SetDocument(p0);
        public static List<Fragment3D> A(this ConnectorFragmentBuilder x, Document p0, bool p1) => x.BuildFragments(p0, p1);
        public static List<Decoration> C(this ConnectorFragmentBuilder x, bool p0) => x.CreateDecorations(p0);
        public static PathEntryList A(this ConnectorFragmentBuilder x, PathEntryList p0) => x.BuildPaths(p0);
        public static int r(this ConnectorFragmentBuilder x) => x.CountBendItems();
        public static int S(this ConnectorFragmentBuilder x) => x.CountBendItemsCached();
        public static int s(this ConnectorFragmentBuilder x) => x.CountPaths();
        public static Quad T(this ConnectorFragmentBuilder x) => x.CollectAllSegments();
        public static List<Fragment3D> t(this ConnectorFragmentBuilder x) => x.BuildAndPlaceFragments();
        public static void d(this ConnectorFragmentBuilder x, bool p0) => x.ApplyAssemblySaveMode(p0);
        public static void U(this ConnectorFragmentBuilder x) => x.EnsureGroups();
        public static void u(this ConnectorFragmentBuilder x) => x.AddFragmentsToGroup();
        public static void B(this ConnectorFragmentBuilder x, Document p0) => x.ApplySelectedSegments(p0);
        public static int V(this ConnectorFragmentBuilder x) => x.GetResultPathCount();
        public static void a(this ConnectorFragmentBuilder x, ConnectorFragmentBuilder p0) => x.LoadSettingsFrom(p0);
        public static void A(this ConnectorFragmentBuilder x, ConnectorFragmentBuilder p0, bool p1) => x.LoadSettingsFromWithFlag(p0, p1);
        public static bool A(this ConnectorFragmentBuilder x, Path3D p0) => x.ContainsPath(p0);
        public static void A(this ConnectorFragmentBuilder x, XmlNode p0) => x.ReadXml(p0);
        public static void A(this ConnectorFragmentBuilder x, XmlNode p0, string p1) => x.WriteXml(p0, p1);
        public static void A(this ConnectorFragmentBuilder x, ConnectorFragmentBuilder.PropertyChangedHandler p0) => x.AddPropertyChangedHandler(p0);
        public static void a(this ConnectorFragmentBuilder x, ConnectorFragmentBuilder.PropertyChangedHandler p0) => x.RemovePropertyChangedHandler(p0);
    }
}

using App.Fragments;
using App.Naming;
using App.Text.Railings;
using AppPaths = A.AppPaths;
using ConnectorLookup = E.ConnectorLookup;
using Gui;
using H;
using I;
using J;
using Localization;
using StringTable = App.Text.Railings.StringTable;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D;
using TFlex.Model;
using a;

using ParameterDialogs;
using BuildContext = App.Naming.BuildContext;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls FragmentBuilder's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ... (on H.ParameterBase the
    /// first getter answers to A as well, and the names go on from a).
    /// </summary>
    public static class FragmentBuilderNames
    {
        /// <summary>
        /// If FragmentBuilder gained an instance member with the same name and parameters, calls
        /// would bind to it instead of these extensions.
        /// </summary>
        public static double A(this FragmentBuilder x) => x.GetAngle();
        /// <summary>
        /// A and a read the same angle, so the getter answers to either name.
        /// </summary>
        public static double a(this FragmentBuilder x) => x.GetAngle();
        public static void A(this FragmentBuilder x, double p0) => x.SetAngle(p0);
        public static ViewSettings B(this FragmentBuilder x) => x.GetSettings();
        public static void A(this FragmentBuilder x, ViewSettings p0) => x.SetSettings(p0);
        public static List<PointReference> b(this FragmentBuilder x) => x.Points;
        public static bool C(this FragmentBuilder x) => x.IsDecorated;
        /// <summary>
        /// The bool setters differ only by letter. A sets IsDecorated, a sets IsAborted, B sets
        /// IsInteractive and b sets IsModified, so swapping the letter sets another flag.
        /// </summary>
        public static void A(this FragmentBuilder x, bool value) => x.IsDecorated = value;
        public static int c(this FragmentBuilder x) => x.FragmentCount;
        public static PointReference D(this FragmentBuilder x) => x.StartPoint;
        /// <summary>
        /// Point setters likewise differ by letter: A sets StartPoint, a sets OriginPoint and B
        /// sets AxisPoint.
        /// </summary>
        public static void A(this FragmentBuilder x, PointReference value) => x.StartPoint = value;
        public static Document d(this FragmentBuilder x) => x.Document;
        /// <summary>
        /// A assigns the Document property, while a(Document) further down calls SetDocument
        /// instead.
        /// </summary>
        public static void A(this FragmentBuilder x, Document value) => x.Document = value;
        public static List<Fragment3D> E(this FragmentBuilder x) => x.Fragments;
        public static void A(this FragmentBuilder x, List<Fragment3D> value) => x.Fragments = value;
        public static Model3DObjectGroup e(this FragmentBuilder x) => x.SubGroup;
        /// <summary>
        /// A sets SubGroup, while a sets MainGroup.
        /// </summary>
        public static void A(this FragmentBuilder x, Model3DObjectGroup value) => x.SubGroup = value;
        public static Model3DObjectGroup F(this FragmentBuilder x) => x.MainGroup;
        public static void a(this FragmentBuilder x, Model3DObjectGroup value) => x.MainGroup = value;
        public static PointReference f(this FragmentBuilder x) => x.OriginPoint;
        public static void a(this FragmentBuilder x, PointReference value) => x.OriginPoint = value;
        public static PointReference G(this FragmentBuilder x) => x.AxisPoint;
        public static void B(this FragmentBuilder x, PointReference value) => x.AxisPoint = value;
        public static BuildContext g(this FragmentBuilder x) => x.Options;
        public static void A(this FragmentBuilder x, BuildContext value) => x.Options = value;
        public static bool H(this FragmentBuilder x) => x.IsAborted;
        public static void a(this FragmentBuilder x, bool value) => x.IsAborted = value;
        public static bool h(this FragmentBuilder x) => x.IsInteractive;
        public static void B(this FragmentBuilder x, bool value) => x.IsInteractive = value;
        public static List<ModelObject> I(this FragmentBuilder x) => x.SelectedObjects;
        public static void A(this FragmentBuilder x, List<ModelObject> value) => x.SelectedObjects = value;
        public static SideState i(this FragmentBuilder x) => x.Mode;
        public static void A(this FragmentBuilder x, SideState value) => x.Mode = value;
        public static bool J(this FragmentBuilder x) => x.IsModified;
        public static void b(this FragmentBuilder x, bool value) => x.IsModified = value;
        public static string j(this FragmentBuilder x) => x.ElementPrefix;
        public static void A(this FragmentBuilder x, string value) => x.ElementPrefix = value;
        /// <summary>
        /// K, L, N and n are different calls: ClearState, ClearAll, ClearFragments and
        /// DeleteFragments.
        /// </summary>
        public static void K(this FragmentBuilder x) => x.ClearState();
        public static bool A(this FragmentBuilder x, ModelPoint3D p0, ModelObject p1) => x.TryAddPoint(p0, p1);
        public static void k(this FragmentBuilder x) => x.RemoveLastPoint();
        public static void L(this FragmentBuilder x) => x.ClearAll();
        public static void A(this FragmentBuilder x, ModelObject p0) => x.RemoveObject(p0);
        public static ModelPoint3D l(this FragmentBuilder x) => x.GetFirstPoint();
        public static ModelPoint3D M(this FragmentBuilder x) => x.GetLastPoint();
        public static List<ModelPoint3D> m(this FragmentBuilder x) => x.GetAllPoints();
        public static void N(this FragmentBuilder x) => x.ClearFragments();
        public static void n(this FragmentBuilder x) => x.DeleteFragments();
        public static bool O(this FragmentBuilder x) => x.HasPoints();
        public static void a(this FragmentBuilder x, Document p0) => x.SetDocument(p0);
        /// <summary>
        /// B(bool, bool) creates fragments, while the A overload taking a Document and three bools
        /// creates them for that document.
        /// </summary>
        public static List<Fragment3D> B(this FragmentBuilder x, bool p0, bool p1) => x.CreateFragments(p0, p1);
        public static void C(this FragmentBuilder x, bool p0) => x.ApplyFragmentSettings(p0);
        public static void Q(this FragmentBuilder x) => x.EnsureGroups();
        public static void q(this FragmentBuilder x) => x.AddFragmentsToGroup();
        public static List<Fragment3D> A(this FragmentBuilder x, Document p0, bool p1, bool p2, bool p3) => x.CreateFragmentsForDocument(p0, p1, p2, p3);
        public static List<Decoration> a(this FragmentBuilder x, bool p0, bool p1, bool p2) => x.CreateDecorations(p0, p1, p2);
        public static void R(this FragmentBuilder x) => x.RemoveFragmentAttributes();
        public static void r(this FragmentBuilder x) => x.RefreshParameters();
        public static int S(this FragmentBuilder x) => x.CountValidOperations();
        public static void s(this FragmentBuilder x) => x.AddSelectedObjects();
        /// <summary>
        /// The extra bool switches the call from CopySettings to MergeSettings.
        /// </summary>
        public static void A(this FragmentBuilder x, FragmentBuilder p0) => x.CopySettings(p0);
        public static void A(this FragmentBuilder x, FragmentBuilder p0, bool p1) => x.MergeSettings(p0, p1);
        public static BaseDirection T(this FragmentBuilder x) => x.GetBaseDirection();
        public static ModelDirection t(this FragmentBuilder x) => x.GetDirectionFromPoints();
        /// <summary>
        /// The extra string switches the call from loading the XML node to saving it.
        /// </summary>
        public static void A(this FragmentBuilder x, XmlNode p0) => x.LoadFromXml(p0);
        public static void A(this FragmentBuilder x, XmlNode p0, string p1) => x.SaveToXml(p0, p1);
        /// <summary>The favourites' (German) name of the railing's settings: its posts' values ("Pfosten").</summary>
        public static ViewSettings GetPostsVars(this FragmentBuilder x) => x.GetSettings();

        /// <summary>The builder's static value lists under the names the path builder calls them by (one of each signature):
        /// a post's settings' values, a settings' values (BuildConnections), a segment's lengths beside its neighbours, and the
        /// values set by hand in a custom post's window (a(settings): BuildExtraConnections, the path builder's custom-post values).</summary>
        extension(FragmentBuilder)
        {
            // These are static extension members, called on the type as FragmentBuilder.A(...) and
            // chosen by argument types. The a overload with one ViewSettings returns an
            // IEnumerable, not a List.
            public static List<FragmentConnection> A(PostSettings c, ViewSettings d) => FragmentBuilder.BuildPostConnections(c, d);

            public static List<FragmentConnection> A(ViewSettings c, bool d, bool e, string f) => FragmentBuilder.BuildConnections(c, d, e, f);

            public static List<FragmentConnection> A(PostModel c, PostModel d, PostModel e) => FragmentBuilder.BuildLengthConnections(c, d, e);

            public static IEnumerable<FragmentConnection> a(ViewSettings c) => FragmentBuilder.BuildExtraConnections(c);
        }
    }
}

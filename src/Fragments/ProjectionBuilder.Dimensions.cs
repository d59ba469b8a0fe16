/*
 * Builds dimension data for a fragment's projections. BuildDimensionText reads up to two element
 * records from the fragment's variables and turns each record's anchor into corner kinds and side
 * flags. From these it formats three point lists, one per dimension context. BuildDimensionReport
 * first runs RefreshViewData, which fills projection, edge and line-style fields for four view
 * slots, then RefreshCaches, which turns those fields into outline lists and contours. Only after
 * both does it walk each contour's sketches to build and format dimension entries. Both refresh
 * steps fill a field only while it is still null, so the fields work as a cache that later calls
 * reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fragments
{
    public partial class ProjectionBuilder : App.Model.Processing.IXmlWriter
    {
        /// <summary>
        /// Builds the point list for one side s of a rectangle spanning p in X and n in Y. If r
        /// carries that side's flag, the points run from (v+x*k, w) to (v, w+y*l), and q decides
        /// whether the corner between them gets rounding m. If the flag is absent, the list holds
        /// only the side's origin corner.
        /// </summary>
        private System.Collections.Generic.List<App.Placement.ProfileSpec> BuildSideElements(double k, double l, double m, double n, double o, double p, App.Placement.CornerKind q, App.Placement.Orientation r, App.Placement.Orientation s)
        {
            // t records whether the side's flag is set in r. u is true for Left and Right, whose
            // lists are reversed at the end and whose rounding goes on the point after the tagged
            // corner.
            bool t = true;
            bool u = true;
            double v = 0d;
            double w = 0d;
            // x and y are ±1 signs that turn k and l into steps toward the rectangle's interior
            // from the chosen corner.
            int x = 1;
            int y = 1;

            System.Collections.Generic.List<App.Placement.ProfileSpec> z = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
            // Each case sets the side's origin corner (v,w) in both branches; only the flag branch
            // sets u, x and y, because a single origin point ignores them.
            switch (s)
            {
                // Left starts at (0,0) and steps right and up.
                case App.Placement.Orientation.Left:
                    if (r.HasFlag(App.Placement.Orientation.Left))
                    {
                        t = true;
                        u = true;
                        v = 0d;
                        w = 0d;
                        x = 1;
                        y = 1;
                    }
                    else
                    {
                        t = false;
                        v = 0d;
                        w = 0d;
                    }
                    break;
                // Bottom starts at (p,0) and steps left (x=-1) and up (y=1). Because u is false,
                // the order is kept and the rounding sits on the point before the tagged corner.
                case App.Placement.Orientation.Bottom:
                    if (r.HasFlag(App.Placement.Orientation.Bottom))
                    {
                        t = true;
                        u = false;
                        v = p;
                        w = 0d;
                        x = -1;
                        y = 1;
                    }
                    else
                    {
                        t = false;
                        v = p;
                        w = 0d;
                    }
                    break;
                // Right starts at the far corner (p,n) and steps left and down; like Left, it is
                // reversed at the end.
                case App.Placement.Orientation.Right:
                    if (r.HasFlag(App.Placement.Orientation.Right))
                    {
                        t = true;
                        u = true;
                        v = p;
                        w = n;
                        x = -1;
                        y = -1;
                    }
                    else
                    {
                        t = false;
                        v = p;
                        w = n;
                    }
                    break;
                // Top starts at (0,n) and steps right and down; like Bottom, it keeps its order.
                case App.Placement.Orientation.Top:
                    if (r.HasFlag(App.Placement.Orientation.Top))
                    {
                        t = true;
                        u = false;
                        v = 0d;
                        w = n;
                        x = 1;
                        y = -1;
                    }
                    else
                    {
                        t = false;
                        v = 0d;
                        w = n;
                    }
                    break;
                // The combined Left|Bottom value, like any value with no case here, keeps the
                // initial defaults. It is therefore built like a present Left side: origin (0,0),
                // both signs +1, reversed at the end.
                case App.Placement.Orientation.Left | App.Placement.Orientation.Bottom:
                    break;
            }
            if (t)
            {
                // Worked Bottom example with p=100, k=10, l=20, m=2 and AxisX1: (90,0), (90,18)
                // with Offset -2, tagged (90,20) with Offset -2, then (92,20) and (100,20). The
                // list stays in this order because u is false.
                z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v + x * k, w) });
                // Worked example for a present agz corner with AxisX1, k=10, l=20, m=2: (10,0),
                // (10,18), (10,20) with Offset -2 and tag Zx, (8,20) with Offset -2, then (0,20).
                // The list is then reversed because t and u are both true.
                if (q == App.Placement.CornerKind.AxisX1 || q == App.Placement.CornerKind.AxisX2)
                {
                    // aa stops m short of the corner line so the segment into the corner can be
                    // rounded. It gets the Offset only when the list is not reversed. After any
                    // reversal, the point just before the tagged corner therefore always holds the
                    // Offset.
                    App.Placement.ProfileSpec aa = new App.Placement.ProfileSpec();
                    aa.Position = new Geometry.Point2D(v + x * k, w + y * l - y * m);
                    if (!u)
                    {
                        aa.Offset = -m;
                    }
                    z.Add(aa);
                    // AxisX2 adds one more point past the depth (w + y*(l+m)), so both the inbound
                    // and the outbound segments around the tagged point are rounded.
                    if (q == App.Placement.CornerKind.AxisX2)
                    {
                        z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v + x * k, w + y * l), Offset = -m, Tag = Localization2.ResourceStrings.Xv() });
                        // With k=10, l=20, m=2 on Left, this extra point is (10,22), two units
                        // beyond the tagged corner at (10,20).
                        z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v + x * k, w + y * l + y * m), Offset = -m });
                    }
                    else
                    {
                        z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v + x * k, w + y * l), Offset = -m, Tag = Localization2.ResourceStrings.Zx() });
                    }
                    // ab sits m back from the corner along x, at (v+x*k-x*m, w+y*l). It gets the
                    // Offset only for reversed sides, where reversal puts it just before the
                    // tagged corner.
                    App.Placement.ProfileSpec ab = new App.Placement.ProfileSpec();
                    ab.Position = new Geometry.Point2D(v + x * k - x * m, w + y * l);
                    if (u)
                    {
                        ab.Offset = -m;
                    }
                    z.Add(ab);
                    // The closing point lies on x=v at the corner line, so a present side always
                    // ends at (v, w+y*l) whatever the corner kind.
                    z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v, w + y * l) });
                }
                else
                {
                    // For Self, no spec gets an Offset, so every joint stays sharp. The corner
                    // point appears twice, once plain and once tagged.
                    z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v + x * k, w + y * l) });
                    z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v + x * k, w + y * l), Tag = Localization2.ResourceStrings.Xv() });
                    z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v, w + y * l) });
                }
            }
            else
            {
                // An absent side contributes only its origin corner, which keeps the side's
                // position in the combined list.
                z.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(v, w) });
            }
            // Only present sides with u set are reversed; a single origin point needs no reversal.
            if (t & u)
            {
                z.Reverse();
            }
            return z;
        }

        /// <summary>
        /// Returns at most one point, and only when n is Left. That point is (q,0), where q is k
        /// when one of three context and flag combinations matches and 0 otherwise. For any other n
        /// the list is empty.
        /// </summary>
        private System.Collections.Generic.List<App.Placement.ProfileSpec> BuildCenterLines(double k, double l, App.Placement.Orientation m, App.Placement.Orientation n, App.Placement.DimensionContext o)
        {
            System.Collections.Generic.List<App.Placement.ProfileSpec> p = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
            if (n == App.Placement.Orientation.Left)
            {
                double q = 0d;
                if (o == App.Placement.DimensionContext.Left2 && m.HasFlag(App.Placement.Orientation.Left))
                {
                    q = k;
                }
                // This compares against the context whose underlying value is zero, and it checks
                // the Top flag instead of Left.
                if (o == 0 && m.HasFlag(App.Placement.Orientation.Top))
                {
                    q = k;
                }
                if (o == App.Placement.DimensionContext.Right2 && m.HasFlag(App.Placement.Orientation.Left))
                {
                    q = k;
                }
                p.Add(new App.Placement.ProfileSpec() { Position = new Geometry.Point2D(q, 0d) });
            }
            return p;
        }

        /// <summary>
        /// BuildDimensionText calls this for both records. The first record's result goes to the
        /// Top side and the second record's to the Right side.
        /// </summary>
        private App.Placement.CornerKind ClassifyLeftEdge(App.Placement.ElementData k)
        {
            // Left-end classification: anchors PositiveNegativeAlt and EqualLegs give AxisX1, NegativePositiveAlt and PositiveNegative give AxisX2, and
            // every other anchor, including one that was never set, falls back to Self.
            App.Placement.CornerKind l = App.Placement.CornerKind.Self;
            if (k.anchor == App.Placement.EdgeType.PositiveNegativeAlt || k.anchor == App.Placement.EdgeType.EqualLegs)
            {
                l = App.Placement.CornerKind.AxisX1;
            }
            else if (k.anchor == App.Placement.EdgeType.NegativePositiveAlt || k.anchor == App.Placement.EdgeType.PositiveNegative)
            {
                l = App.Placement.CornerKind.AxisX2;
            }
            return l;
        }

        /// <summary>
        /// In BuildDimensionText the first record's result goes to the Left side and the second
        /// record's to the Bottom side.
        /// </summary>
        private App.Placement.CornerKind ClassifyRightEdge(App.Placement.ElementData k)
        {
            // Right-end classification uses a different anchor set: EqualLegs and EqualLegsAlt give AxisX1, PositiveNegative and
            // ArbitraryAngle give AxisX2, anything else gives Self. EqualLegs and PositiveNegative are the two anchors that count at
            // both ends.
            App.Placement.CornerKind l = App.Placement.CornerKind.Self;
            if (k.anchor == App.Placement.EdgeType.EqualLegs || k.anchor == App.Placement.EdgeType.EqualLegsAlt)
            {
                l = App.Placement.CornerKind.AxisX1;
            }
            else if (k.anchor == App.Placement.EdgeType.PositiveNegative || k.anchor == App.Placement.EdgeType.ArbitraryAngle)
            {
                l = App.Placement.CornerKind.AxisX2;
            }
            return l;
        }

        /// <summary>
        /// Adds side flags to k for one record; m is true for the first record (Top/Left) and false
        /// for the second (Right/Bottom). The first anchor set is exactly the set ClassifyLeftEdge
        /// maps to AxisX1 or AxisX2, and the second is exactly ClassifyRightEdge's. A flag is
        /// therefore set precisely when the matching classification is not Self. Flags only
        /// accumulate through |=, so the two calls merge their sides.
        /// </summary>
        private void AddEdgeFlags(ref App.Placement.Orientation k, App.Placement.ElementData l, bool m)
        {
            if (m)
            {
                if (l.anchor == App.Placement.EdgeType.NegativePositiveAlt || l.anchor == App.Placement.EdgeType.PositiveNegative || l.anchor == App.Placement.EdgeType.PositiveNegativeAlt || l.anchor == App.Placement.EdgeType.EqualLegs)
                {
                    k |= App.Placement.Orientation.Top;
                }
                if (l.anchor == App.Placement.EdgeType.PositiveNegative || l.anchor == App.Placement.EdgeType.EqualLegs || l.anchor == App.Placement.EdgeType.EqualLegsAlt || l.anchor == App.Placement.EdgeType.ArbitraryAngle)
                {
                    k |= App.Placement.Orientation.Left;
                }
            }
            else
            {
                if (l.anchor == App.Placement.EdgeType.NegativePositiveAlt || l.anchor == App.Placement.EdgeType.PositiveNegative || l.anchor == App.Placement.EdgeType.PositiveNegativeAlt || l.anchor == App.Placement.EdgeType.EqualLegs)
                {
                    k |= App.Placement.Orientation.Right;
                }
                if (l.anchor == App.Placement.EdgeType.PositiveNegative || l.anchor == App.Placement.EdgeType.EqualLegs || l.anchor == App.Placement.EdgeType.EqualLegsAlt || l.anchor == App.Placement.EdgeType.ArbitraryAngle)
                {
                    k |= App.Placement.Orientation.Bottom;
                }
            }
        }

        /// <summary>
        /// Concatenates, in fixed order, the center-line point and the side lists for Bottom,
        /// Right, Top and Left. Each side gets its own three measurements and corner kind, while w,
        /// x, y, the flags ad and the context af are shared. k and l feed both the center line and
        /// the Left side.
        /// </summary>
        private System.Collections.Generic.IList<App.Placement.ProfileSpec> CollectAllElements(double k, double l, double m, double n, double o, double p, double q, double r, double s, double t, double u, double v, double w, double x, double y, App.Placement.CornerKind z, App.Placement.CornerKind aa, App.Placement.CornerKind ab, App.Placement.CornerKind ac, App.Placement.Orientation ad, App.Placement.Orientation ae, App.Placement.DimensionContext af)
        {
            System.Collections.Generic.List<App.Placement.ProfileSpec> ag = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
            ag.AddRange(this.BuildCenterLines(k, l, ad, ae, af));
            ag.AddRange(this.BuildViewItems(n, o, p, w, x, y, aa, ad, App.Placement.Orientation.Bottom, af));
            ag.AddRange(this.BuildViewItems(q, r, s, w, x, y, ab, ad, App.Placement.Orientation.Right, af));
            ag.AddRange(this.BuildViewItems(t, u, v, w, x, y, ac, ad, App.Placement.Orientation.Top, af));
            ag.AddRange(this.BuildViewItems(k, l, m, w, x, y, z, ad, App.Placement.Orientation.Left, af));
            return ag;
        }

        /// <summary>
        /// Returns the starting resource string alone when there is no source operation or no
        /// record can be read. Otherwise it appends three formatted lists built from the same
        /// measurements, for contexts Left2, Front and Right2.
        /// </summary>
        private string BuildDimensionText(App.Placement.FeaturePlacer k)
        {
            if (k == null || k.SourceOperation == null)
            {
                return Localization2.ResourceStrings.CachedText004();
            }
            string l = Localization2.ResourceStrings.CachedText004();
            // The first record (read with true) drives the Top and Left sides, and the second
            // drives Bottom and Right. A missing record leaves its measurements at 0 and its
            // corners at Self.
            App.Placement.ElementData m = this.ReadFragmentInfo(k, true);
            App.Placement.ElementData n = this.ReadFragmentInfo(k, false);
            if (m != null || n != null)
            {
                // The body's length, height and width become the shared y, w and x arguments of
                // CollectAllElements.
                double o = k.Length.Distance();
                double p = k.Body.GetHeight();
                double q = k.Body.GetWidth();
                double r = 0d;
                double s = 0d;
                double t = 0d;
                double u = 0d;
                double v = 0d;
                double w = 0d;
                double x = 0d;
                double y = 0d;
                double z = 0d;
                double aa = 0d;
                double ab = 0d;
                double ac = 0d;
                
                App.Placement.CornerKind ad = App.Placement.CornerKind.Self;
                App.Placement.CornerKind ae = App.Placement.CornerKind.Self;
                App.Placement.CornerKind af = App.Placement.CornerKind.Self;
                App.Placement.CornerKind ag = App.Placement.CornerKind.Self;
                App.Placement.Orientation ah = App.Placement.Orientation.None;
                // Each measurement is stored twice (r/s, t/u, z/aa, ab/ac) because
                // CollectAllElements takes one copy per side; both copies always hold the same
                // value.
                if (m != null)
                {
                    r = m.width;
                    s = m.width;
                    v = m.offsetX;
                    w = m.offsetY;
                    z = m.spacing;
                    aa = m.spacing;
                    ad = this.ClassifyLeftEdge(m);
                    ae = this.ClassifyRightEdge(m);
                    // ah starts as None and gathers Top/Left from the first record and
                    // Right/Bottom from the second.
                    this.AddEdgeFlags(ref ah, m, true);
                }
                if (n != null)
                {
                    t = n.width;
                    u = n.width;
                    x = n.offsetX;
                    y = n.offsetY;
                    ab = n.spacing;
                    ac = n.spacing;
                    af = this.ClassifyLeftEdge(n);
                    ag = this.ClassifyRightEdge(n);
                    this.AddEdgeFlags(ref ah, n, false);
                }
                // Argument mapping: Left gets m's width, offsetY and spacing with
                // ClassifyRightEdge(m). Bottom gets n's width, offsetY and spacing with
                // ClassifyRightEdge(n). Right gets n's width, offsetX and spacing with
                // ClassifyLeftEdge(n). Top gets m's width, offsetX and spacing with
                // ClassifyLeftEdge(m).
                System.Collections.Generic.List<App.Placement.ProfileSpec> ai = this.CollectAllElements(s, w, aa, u, y, ac, t, x, ab, r, v, z, p, q, o, ae, ag, af, ad, ah, App.Placement.Orientation.Left, App.Placement.DimensionContext.Left2).ToList<App.Placement.ProfileSpec>();
                // The three calls differ only in the context, which reaches BuildCenterLines and
                // each BuildViewItems call.
                System.Collections.Generic.List<App.Placement.ProfileSpec> aj = this.CollectAllElements(s, w, aa, u, y, ac, t, x, ab, r, v, z, p, q, o, ae, ag, af, ad, ah, App.Placement.Orientation.Left, App.Placement.DimensionContext.Front).ToList<App.Placement.ProfileSpec>();
                System.Collections.Generic.List<App.Placement.ProfileSpec> ak = this.CollectAllElements(s, w, aa, u, y, ac, t, x, ab, r, v, z, p, q, o, ae, ag, af, ad, ah, App.Placement.Orientation.Left, App.Placement.DimensionContext.Right2).ToList<App.Placement.ProfileSpec>();
                // Each list is formatted against its own side (TopSide, FrontSide, RightSide) and
                // appended in that order after the starting string.
                l = l + this.FormatEntries(ai, TopSide, Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.LookupString4233()) + this.FormatEntries(aj, FrontSide, Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.LookupString4233()) + this.FormatEntries(ak, RightSide, Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.LookupString4233());
            }
            return l;
        }

        /// <summary>
        /// Reads one element record from the variables of the Fragment3D behind k. l picks one of
        /// two name suffixes, so the same variable names serve the first and second record. Any
        /// other kind of source operation gives null.
        /// </summary>
        private App.Placement.ElementData ReadFragmentInfo(App.Placement.FeaturePlacer k, bool l)
        {
            if (k == null || k.SourceOperation == null || !(k.SourceOperation is TFlex.Model.Model3D.Fragment3D))
            {
                return null;
            }
            _ = k.Body;
            TFlex.Model.Model3D.Fragment3D m = k.SourceOperation as TFlex.Model.Model3D.Fragment3D;
            string n = Localization2.ResourceStrings.LookupString4234();
            if (!l)
            {
                n = Localization2.ResourceStrings.LookupString4235();
            }
            App.Placement.ElementData o = new App.Placement.ElementData();
            // The anchor variable decides whether the record exists. A zero value returns null, so
            // the remaining variables are read only for a present record.
            o.anchor = (App.Placement.EdgeType)global::a.AttributeChecker.GetVariableValue(m, Localization2.ResourceStrings.LookupString4236() + n, true);
            if (o.anchor == 0)
            {
                return null;
            }
            o.width = global::a.AttributeChecker.GetVariableValue(m, Localization2.ResourceStrings.Hi() + n, true);
            // offsetX and offsetY share the prefix and the suffix n and differ only in the
            // trailing string.
            o.offsetX = global::a.AttributeChecker.GetVariableValue(m, Localization2.ResourceStrings.Ka() + n + Localization2.ResourceStrings.LookupString4237(), true);
            o.offsetY = global::a.AttributeChecker.GetVariableValue(m, Localization2.ResourceStrings.Ka() + n + Localization2.ResourceStrings.LookupString4238(), true);
            o.spacing = global::a.AttributeChecker.GetVariableValue(m, Localization2.ResourceStrings.PY() + n, true);
            o.margin = global::a.AttributeChecker.GetVariableValue(m, Localization2.ResourceStrings.jb() + n, true);
            o.height = global::a.AttributeChecker.GetVariableValue(m, Localization2.ResourceStrings.aIa() + n, true);
            return o;
        }
        /// <summary>
        /// Builds up to four projection sets, one per view slot. A slot is built only while its
        /// hidden projection field is null and its include flag is set, so each slot is built once
        /// and a null tuple is retried on the next call. The front slot uses FrontSide, the top
        /// slot RightSide, the right slot TopSide and the isometric slot BottomSide. Each slot's
        /// third projection goes to the property named after the side it was built from.
        /// </summary>
        private void RefreshViewData(App.Placement.FeaturePlacer k, App.Dialogs.IGeometryNode l)
        {
            bool m = false;
            System.DateTime n = System.DateTime.Now;
            if (frontHiddenProjection == null && includeFront)
            {
                // From each tuple, the first projection becomes the slot's main projection and
                // primary then secondary items form its edge list. The second projection is kept
                // as the hidden projection, and its outline bounds become the line-style value.
                App.Placement.ProjectionTuple o = this.BuildProjectionSet(k, l, FrontSide, Localization2.ResourceStrings.LookupString4239(), EdgeIndex);
                if (o != null)
                {
                    frontProjection = o.FirstProjection();
                    frontEdges = new System.Collections.Generic.List<Geometry.Curve2D>();
                    frontEdges.AddRange(o.PrimaryItems());
                    frontEdges.AddRange(o.SecondaryItems());
                    frontHiddenProjection = o.SecondProjection();
                    FrontProjection = o.ThirdProjection();
                    FrontLineStyle = this.GetProjectionBounds(frontHiddenProjection);
                    m = true;
                }
            }
            if (topHiddenProjection == null && includeTop)
            {
                App.Placement.ProjectionTuple p = this.BuildProjectionSet(k, l, RightSide, Localization2.ResourceStrings.LookupString4240(), EdgeIndex);
                if (p != null)
                {
                    topProjection = p.FirstProjection();
                    topEdges = new System.Collections.Generic.List<Geometry.Curve2D>();
                    topEdges.AddRange(p.PrimaryItems());
                    topEdges.AddRange(p.SecondaryItems());
                    topHiddenProjection = p.SecondProjection();
                    RightProjection = p.ThirdProjection();
                    RightLineStyle = this.GetProjectionBounds(topHiddenProjection);
                    m = true;
                }
            }
            if (rightHiddenProjection == null && includeRight)
            {
                App.Placement.ProjectionTuple q = this.BuildProjectionSet(k, l, TopSide, Localization2.ResourceStrings.LookupString4241(), EdgeIndex);
                if (q != null)
                {
                    rightProjection = q.FirstProjection();
                    rightEdges = new System.Collections.Generic.List<Geometry.Curve2D>();
                    rightEdges.AddRange(q.PrimaryItems());
                    rightEdges.AddRange(q.SecondaryItems());
                    rightHiddenProjection = q.SecondProjection();
                    TopProjection = q.ThirdProjection();
                    TopLineStyle = this.GetProjectionBounds(rightHiddenProjection);
                    m = true;
                }
            }
            if (isometricHiddenProjection == null && includeIsometric)
            {
                App.Placement.ProjectionTuple r = this.BuildProjectionSet(k, l, BottomSide, Localization2.ResourceStrings.LookupString4242(), EdgeIndex);
                if (r != null)
                {
                    isometricProjection = r.FirstProjection();
                    isometricEdges = new System.Collections.Generic.List<Geometry.Curve2D>();
                    isometricEdges.AddRange(r.PrimaryItems());
                    isometricEdges.AddRange(r.SecondaryItems());
                    isometricHiddenProjection = r.SecondProjection();
                    BottomProjection = r.ThirdProjection();
                    BottomLineStyle = this.GetProjectionBounds(isometricHiddenProjection);
                    m = true;
                }
            }
            // ApplyChanges runs once for all slots, and only if at least one slot was built in
            // this call.
            if (m)
            {
                Document.ApplyChanges(false);
            }
            // Progress advances on every call whether or not anything was built; timing is logged
            // only when something was.
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            System.DateTime s = System.DateTime.Now;
            if (m)
            {
                this.LogTiming(unitsInfo, Localization2.ResourceStrings.LookupString4243(), n, s);
            }
        }

        /// <summary>
        /// Collects each outline's lower-left corner (Left, Bottom) into m and its upper-right
        /// corner (Right, Top) into n, then lets ComputeBounds combine them. A null projection
        /// gives null.
        /// </summary>
        private App.Placement.BrPair GetProjectionBounds(TFlex.Model.Model3D.Projection k)
        {
            App.Placement.BrPair l = null;
            if (k != null)
            {
                System.Collections.Generic.List<Geometry.Point2D> m = new System.Collections.Generic.List<Geometry.Point2D>();
                System.Collections.Generic.List<Geometry.Point2D> n = new System.Collections.Generic.List<Geometry.Point2D>();
                foreach (TFlex.Model.Model2D.Outline s in this.GetProjectionOutlines(k))
                {
                    TFlex.Drawing.Rectangle p = s.BoundRect;
                    // Each corner is checked for NaN on its own, so an outline can add one corner
                    // but not the other, and the two lists may differ in length.
                    if (!double.IsNaN(p.Bottom) && !double.IsNaN(p.Left))
                    {
                        Geometry.Point2D q = new Geometry.Point2D(p.Left, p.Bottom);
                        m.Add(q);
                    }
                    if (!double.IsNaN(p.Top) && !double.IsNaN(p.Right))
                    {
                        Geometry.Point2D r = new Geometry.Point2D(p.Right, p.Top);
                        n.Add(r);
                    }
                }
                l = this.ComputeBounds(m, n);
            }
            return l;
        }

        /// <summary>
        /// Returns the starting string alone when k, its source operation or l is missing.
        /// </summary>
        private string BuildDimensionReport(App.Placement.FeaturePlacer k, App.Dialogs.IGeometryNode l)
        {
            if (k == null || k.SourceOperation == null || l == null)
            {
                return Localization2.ResourceStrings.CachedText004();
            }
            string m = Localization2.ResourceStrings.CachedText004();
            // RefreshViewData has to run before RefreshCaches, because the caches are built from
            // the projection and edge fields it fills. A cache whose source is still null stays
            // null, which skips the matching block below.
            this.RefreshViewData(k, l);
            this.RefreshCaches();
            // Each of the four blocks uses the edge contour, view contour and section contour that
            // RefreshCaches derived from one projection slot. SelectContour is called with false
            // here, so the section contour is never chosen.
            if (frontHiddenSet != null && frontHiddenSet.B().Count() > 0)
            {
                // The list is recreated only when its block runs and then filled across all
                // sketches of the contour. The front and isometric blocks mirror Y with their
                // slot's line-style bounds; the other two blocks do not.
                frontDimensions = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
                foreach (b.ProfileItemList o in this.ExtractSketches(this.SelectContour(frontHiddenSet, FrontViews, rightSectionSet, EdgeIndex, false)).ToList<b.ProfileItemList>())
                {
                    // Segments are built from the sketch and turned into dimension specs with the
                    // same side, style and string. OffsetElements then flips them, and each
                    // sketch's specs are formatted with context Front and appended.
                    System.Collections.Generic.List<App.Placement.ProfileSpec> p = this.OffsetElements(this.BuildSegmentDimensions(this.BuildSegments(o, FrontSide, FrontLineStyle, Localization2.ResourceStrings.aHV(), true), FrontSide, FrontLineStyle, Localization2.ResourceStrings.aHV(), true).ToList<App.Placement.ProfileSpec>(), FrontLineStyle).ToList<App.Placement.ProfileSpec>();
                    frontDimensions.AddRange(p);
                    m += this.FormatEntries(p, App.Placement.DimensionContext.Front, Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.LookupString4233());
                }
            }
            if (frontHiddenSetAlt != null && frontHiddenSetAlt.B().Count() > 0)
            {
                frontDimensionsAlt = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
                foreach (b.ProfileItemList q in this.ExtractSketches(this.SelectContour(frontHiddenSetAlt, RightViews, rightSectionSetAlt, EdgeIndex, false)).ToList<b.ProfileItemList>())
                {
                    System.Collections.Generic.List<App.Placement.ProfileSpec> r = this.BuildSegmentDimensions(this.BuildSegments(q, RightSide, RightLineStyle, Localization2.ResourceStrings.aHV(), true), RightSide, RightLineStyle, Localization2.ResourceStrings.aHV(), true).ToList<App.Placement.ProfileSpec>();
                    frontDimensionsAlt.AddRange(r);
                    // frontDimensionsAlt grows with each sketch and is compared whole against
                    // frontDimensions. This sketch's entries are left out when the two chains
                    // match as rotations under the Right2 filter. A null or empty frontDimensions
                    // never matches, so in that case the entries are added.
                    if (!this.IsSameElementChain(frontDimensionsAlt, frontDimensions, App.Placement.DimensionContext.Right2, EdgeIndex))
                    {
                        m += this.FormatEntries(r, App.Placement.DimensionContext.Right2, Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.LookupString4233());
                    }
                }
            }
            if (backLoops != null && backLoops.B().Count() > 0)
            {
                topDimensions = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
                foreach (b.ProfileItemList s in this.ExtractSketches(this.SelectContour(backLoops, TopViews, isometricSectionSet, EdgeIndex, false)).ToList<b.ProfileItemList>())
                {
                    System.Collections.Generic.List<App.Placement.ProfileSpec> t = this.BuildSegmentDimensions(this.BuildSegments(s, TopSide, TopLineStyle, Localization2.ResourceStrings.aHV(), true), TopSide, TopLineStyle, Localization2.ResourceStrings.aHV(), true).ToList<App.Placement.ProfileSpec>();
                    topDimensions.AddRange(t);
                    // The right slot's entries are formatted with context Left2, and the isometric
                    // slot's below with Bottom3.
                    m += this.FormatEntries(t, App.Placement.DimensionContext.Left2, Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.LookupString4233());
                }
            }
            if (leftLoops != null && leftLoops.B().Count() > 0)
            {
                topDimensionsAlt = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
                foreach (b.ProfileItemList u in this.ExtractSketches(this.SelectContour(leftLoops, BottomViews, isometricSectionSetAlt, EdgeIndex, false)).ToList<b.ProfileItemList>())
                {
                    System.Collections.Generic.List<App.Placement.ProfileSpec> v = this.OffsetElements(this.BuildSegmentDimensions(this.BuildSegments(u, BottomSide, BottomLineStyle, Localization2.ResourceStrings.aHV(), true), BottomSide, BottomLineStyle, Localization2.ResourceStrings.aHV(), true).ToList<App.Placement.ProfileSpec>(), BottomLineStyle).ToList<App.Placement.ProfileSpec>();
                    topDimensionsAlt.AddRange(v);
                    m += this.FormatEntries(v, App.Placement.DimensionContext.Bottom3, Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.LookupString4233());
                }
            }         
            return m;
        }

        /// <summary>
        /// When o is true the result is always m. Otherwise the four tube, profile and tee kinds
        /// use l and every other kind uses k.
        /// </summary>
        private Geometry.Contour SelectContour(Geometry.Contour k, Geometry.Contour l, Geometry.Contour m, App.Placement.DimensionKind n, bool o)
        {
            if (o)
            {
                return m;
            }
            if (n == App.Placement.DimensionKind.RoundTube || n == App.Placement.DimensionKind.RectangularTube || n == App.Placement.DimensionKind.ProfileSO || n == App.Placement.DimensionKind.Tee)
            {
                return l;
            }
            return k;
        }

        /// <summary>
        /// Tests whether k, read as a closed chain whose last entry repeats its first, is a
        /// rotation of l. It finds the first entry of k equivalent to l[0], rebuilds k from there
        /// and compares entry by entry. Null or empty input, a size mismatch or a failing
        /// MatchesKindFilter give false before any comparison.
        /// </summary>
        private bool IsSameElementChain(System.Collections.Generic.List<App.Placement.ProfileSpec> k, System.Collections.Generic.List<App.Placement.ProfileSpec> l, App.Placement.DimensionContext m, App.Placement.DimensionKind n)
        {
            if (k == null || k.Count == 0 || l == null || l.Count == 0 || k.Count != l.Count || !this.MatchesKindFilter(n, m))
            {
                return false;
            }
            int o = -1;
            for (int q = 0; q < k.Count; q++)
            {
                if (k[q].IsEquivalentTo(l.First<App.Placement.ProfileSpec>()))
                {
                    o = q;
                    break;
                }
            }
            if (o == -1)
            {
                return false;
            }
            System.Collections.Generic.List<App.Placement.ProfileSpec> p;
            // When l[0] already matches k's first entry, k is compared as it is, with no copy.
            if (o == 0)
            {
                p = k;
            }
            else
            {
                p = new System.Collections.Generic.List<App.Placement.ProfileSpec>();
                // Example with k = [A,B,C,A'] and l = [B,C,A,B]: o=1, so p takes B and C and skips
                // k's repeated last entry. It then adds A and a clone of B, giving [B,C,A,B], the
                // same length as l.
                for (int r = o; r < k.Count - 1; r++)
                {
                    p.Add(k[r]);
                }
                for (int s = 0; s < o; s++)
                {
                    p.Add(k[s]);
                }
                p.Add(p.First<App.Placement.ProfileSpec>().Clone());
            }
            for (int t = 0; t < l.Count; t++)
            {
                if (!p[t].IsEquivalentTo(l[t]))
                {
                    return false;
                }
            }
            return true;
        }
        private System.Collections.Generic.IList<b.ProfileItemList> ExtractSketches(Geometry.Contour k)
        {
            System.Collections.Generic.List<b.ProfileItemList> l = new System.Collections.Generic.List<b.ProfileItemList>();
            // Produces one entry per item of k.B(), in order, by calling C() on each item; k has
            // to be non-null.
            for (int m = 0; m < k.B().Count<Geometry.ContourItem>(); m++)
            {
                l.Add(k.B().ElementAt<Geometry.ContourItem>(m).C());
            }
            return l;
        }

        /// <summary>
        /// Mirrors each spec's Y inside the bounds height: n is SecondBr.Y minus FirstBr.Y, and Y
        /// becomes n - Y. With bounds at Y 10 and 60, n is 50, so a point at Y=5 moves to 45.
        /// Missing input or bounds returns k untouched.
        /// </summary>
        private System.Collections.Generic.IList<App.Placement.ProfileSpec> OffsetElements(System.Collections.Generic.List<App.Placement.ProfileSpec> k, App.Placement.BrPair l)
        {
            if (k == null || k.Count == 0 || l == null || l.FirstBr() == null || l.SecondBr() == null)
            {
                return k;
            }
            // Only the list is copied. The specs are the same objects, so the caller's specs take
            // the new positions too.
            System.Collections.Generic.IList<App.Placement.ProfileSpec> m = new System.Collections.Generic.List<App.Placement.ProfileSpec>(k);
            double n = l.SecondBr().Y - l.FirstBr().Y;
            for (int o = 0; o < m.Count; o++)
            {
                m[o].Position = new Geometry.Point2D(m[o].Position.X, n - m[o].Position.Y);
            }
            return this.BuildContour(m);
        }

        /// <summary>
        /// Applies the same Y mirror as OffsetElements to a single spec, changing k in place and
        /// returning it. A null k or l returns k unchanged.
        /// </summary>
        private App.Placement.ProfileSpec OffsetElement(App.Placement.ProfileSpec k, App.Placement.BrPair l)
        {
            if (k == null || l == null)
            {
                return k;
            }
            double m = l.SecondBr().Y - l.FirstBr().Y;
            k.Position = new Geometry.Point2D(k.Position.X, m - k.Position.Y);
            return k;
        }

        /// <summary>
        /// Wraps each segment in a ProfileItem in input order; null or empty input gives null
        /// instead of an empty list.
        /// </summary>
        private b.ProfileItemList CombineSegments(System.Collections.Generic.IEnumerable<b.ProfileSegment> k)
        {
            if (k == null || k.Count<b.ProfileSegment>() == 0)
            {
                return null;
            }
            b.ProfileItemList l = new b.ProfileItemList();
            foreach (b.ProfileSegment n in k)
            {
                l.Add(new b.ProfileItem(n));
            }
            return l;
        }

        /// <summary>
        /// Curves that ConvertCurve turns into null are dropped, so a non-empty input can still
        /// give an empty list.
        /// </summary>
        private b.ProfileItemList CombineSegments(System.Collections.Generic.IEnumerable<Geometry.Curve2D> k)
        {
            if (k == null || k.Count<Geometry.Curve2D>() == 0)
            {
                return null;
            }
            b.ProfileItemList l = new b.ProfileItemList();
            foreach (Geometry.Curve2D n in k)
            {
                b.ProfileSegment o = this.ConvertCurve(n);
                if (o != null)
                {
                    l.Add(new b.ProfileItem(o));
                }
            }
            return l;
        }

        /// <summary>
        /// A line becomes a line segment between the curve's endpoints, and a circle curve becomes
        /// an arc segment with the same center and radius. Any other kind becomes a straight
        /// segment from start to end.
        /// </summary>
        private b.ProfileSegment ConvertCurve(Geometry.Curve2D k)
        {
            b.ProfileSegment l = null;
            if (k.Owner.Kind() == Core.CurveKind.Line)
            {
                double x1 = k.Start.X;
                global::Geometry.Point2D v = k.Start;
                double y1 = v.Y;
                Geometry.Point2D p = new Geometry.Point2D(x1, y1);
                v = k.End;
                double x2 = v.X;
                v = k.End;
                double y2 = v.Y;
                Geometry.Point2D q = new Geometry.Point2D(x2, y2);
                l = new c.LineSegment(p, q);
            }
            else if (k.Owner.Kind() == Core.CurveKind.Circle)
            {
                // An arc whose curve is not a circle curve gives null, and callers skip null
                // segments.
                if (k.Owner is Core.CircleCurve2 r)
                {
                    double rad = r.Radius;
                    global::Geometry.Point2D v = r.Center;
                    double x = v.X;
                    v = r.Center;
                    double y = v.Y;
                    Geometry.Point2D center = new Geometry.Point2D(x, y);
                    c.Arc s = new c.Arc(rad, center);
                    // A domain spanning 2π within tolerance counts as a full circle and is stored
                    // as the range 0 to 2π, whatever its start angle. Other arcs keep their own
                    // domain.
                    if (System.Math.Abs(System.Math.Abs(k.Domain.Start - k.Domain.End) - 2d * System.Math.PI) < global::Geometry.RouteTolerance.Tolerance)
                    {
                        Geometry.AngleRange f0t180 = new Geometry.AngleRange(0d, 2d * System.Math.PI);
                        l = new c.ArcSegment(s, f0t180);
                    }
                    else
                    {
                        Geometry.AngleRange custom = new Geometry.AngleRange(k.Domain.Start, k.Domain.End);
                        l = new c.ArcSegment(s, custom);
                    }
                }
            }
            else
            {
                double x1 = k.Start.X;
                global::Geometry.Point2D v = k.Start;
                double y1 = v.Y;
                Geometry.Point2D p = new Geometry.Point2D(x1, y1);
                v = k.End;
                double x2 = v.X;
                v = k.End;
                double y2 = v.Y;
                Geometry.Point2D q = new Geometry.Point2D(x2, y2);
                l = new c.LineSegment(p, q);
            }
            return l;
        }

        /// <summary>
        /// One spec that carries contour data becomes a full circle with diameter Length around its
        /// position. For example, Length=10 gives a chord from x-5 to x+5 and a radius of 5. Otherwise
        /// consecutive points are joined, and a non-zero Offset on the earlier point turns that
        /// segment into an arc of radius |Offset|.
        /// </summary>
        private b.ProfileItemList BuildPath(System.Collections.Generic.List<App.Placement.ProfileSpec> k)
        {
            if (k == null || k.Count == 0)
            {
                return null;
            }
            b.ProfileItemList l = new b.ProfileItemList();
            // The single-spec case needs both HasContour and non-null ContourData. Any other lone
            // spec goes to the loop below and yields no segments, since there is no second point.
            if (k.Count == 1 && k.First<App.Placement.ProfileSpec>().HasContour && k.First<App.Placement.ProfileSpec>().ContourData != null)
            {
                Geometry.Vector2D m = new Geometry.Vector2D(1d, 0d);
                double n = k.First<App.Placement.ProfileSpec>().ContourData.Length * 0.5;
                b.ProfileSegment o = new c.ArcSegment(this.ComputeArcFromChord(k.First<App.Placement.ProfileSpec>().Position + m * n, k.First<App.Placement.ProfileSpec>().Position + m * -n, n), new Geometry.AngleRange(0d, 2d * System.Math.PI));
                if (o != null)
                {
                    l.Add(new b.ProfileItem(o));
                }
            }
            else
            {
                // p is the start of the next segment and moves to each point in turn, so the
                // segments join end to end.
                Geometry.Point2D p = default(Geometry.Point2D);
                if (k.Count > 0)
                {
                    p = k[0].Position;
                }
                for (int q = 1; q < k.Count; q++)
                {
                    Geometry.Point2D r = k[q].Position;
                    b.ProfileSegment s;
                    // The Offset belongs to the earlier point of each pair, so the last spec's
                    // Offset is never read.
                    if (k[q - 1].Offset == 0d)
                    {
                        s = new c.LineSegment(p, r);
                        p = r;
                    }
                    else
                    {
                        // When the chord is longer than 2|Offset|, ComputeArcFromChord returns its
                        // zero-radius fallback at the origin.
                        c.Arc t = this.ComputeArcFromChord(p, r, k[q - 1].Offset);
                        Geometry.AngleRange u = this.ComputeArcAngles(p, r, t, k[q - 1].Offset);
                        s = new c.ArcSegment(t, u);
                        p = r;
                    }
                    if (s != null)
                    {
                        l.Add(new b.ProfileItem(s));
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Finds the circle of radius |m| through k and l. A radius or chord below tolerance, or a
        /// chord longer than the diameter, gives a zero-radius arc at the origin.
        /// </summary>
        private c.Arc ComputeArcFromChord(Geometry.Point2D k, Geometry.Point2D l, double m)
        {
            double n = System.Math.Abs(m);
            if (n < global::Geometry.RouteTolerance.Tolerance || k.DistanceTo(l) < global::Geometry.RouteTolerance.Tolerance || k.DistanceTo(l) > 2d * n)
            {
                return new c.Arc(0d, new Geometry.Point2D(0d, 0d));
            }
            Geometry.Point2D o = new Geometry.Point2D(0d, 0d);
            // A chord equal to the diameter puts the center at the midpoint. BuildPath's
            // full-circle case depends on this, because it passes a chord of exactly 2n.
            if (System.Math.Abs(k.DistanceTo(l) - 2d * n) < global::Geometry.RouteTolerance.Tolerance)
            {
                o = k + (l - k) * 0.5;
            }
            else
            {
                double p = l.X - k.X;
                double q = l.Y - k.Y;
                Geometry.Point2D r = new Geometry.Point2D((k.X + l.X) * 0.5, (k.Y + l.Y) * 0.5);
                double t = k.DistanceTo(l);
                double u = System.Math.Sqrt(System.Math.Pow(n, 2d) - System.Math.Pow(t * 0.5, 2d));
                // Otherwise the center lies u = sqrt(n² - (t/2)²) from the midpoint along (-dy,
                // dx)/t, to the left of the direction from k to l. The sign of m does not pick the
                // side. Example: k=(0,0), l=(2,0), m=2 gives t=2, u=√3 and center (1, 1.732).
                double v = r.X - u * q / t;
                double w = r.Y + u * p / t;
                Geometry.Point2D x = new Geometry.Point2D(v, w);
                o = x;
            }
            return new c.Arc(n, o);
        }

        /// <summary>
        /// The start and end angles are those of k and l as measured on the arc m. The sweep
        /// follows from these two angles alone.
        /// </summary>
        private Geometry.AngleRange ComputeArcAngles(Geometry.Point2D k, Geometry.Point2D l, c.Arc m, double n)
        {
            return new Geometry.AngleRange(m.AngleOf(k), m.AngleOf(l));
        }

        /// <summary>
        /// Replaces a circle curve whose domain spans 2π within tolerance with a new arc from 0 to
        /// 2π on the same center and radius. Every other curve is returned as given, including a
        /// circle whose owner is not a CircleCurve2.
        /// </summary>
        private Geometry.Curve2D NormalizeFullCircle(Geometry.Curve2D k)
        {
            if (k == null)
            {
                return null;
            }
            Geometry.Curve2D l = k;
            if (k.Owner.Kind() == Core.CurveKind.Circle && System.Math.Abs(System.Math.Abs(k.Domain.Start - k.Domain.End) - 2d * System.Math.PI) < global::Geometry.RouteTolerance.Tolerance && (k.Owner is Core.CircleCurve2 m))
            {
                l = global::Geometry.GeometryFactory.ArcFromCenterAndAngles(m.Center, m.Radius, 0d, 2d * System.Math.PI);
            }
            return l;
        }

        /// <summary>
        /// Keeps each outline of the projection unless IsOverlappingOutline finds it overlapping
        /// one already kept. The first outline of any overlapping group therefore wins, and input
        /// order decides which one that is.
        /// </summary>
        private System.Collections.Generic.IList<TFlex.Model.Model2D.Outline> GetOutlines(TFlex.Model.Model3D.Projection k)
        {
            App.Controls.PageOutlineSet l = null;
            if (k != null)
            {
                l = this.GetProjectionOutlines(k);
            }
            System.Collections.Generic.List<TFlex.Model.Model2D.Outline> m = new System.Collections.Generic.List<TFlex.Model.Model2D.Outline>();
            foreach (TFlex.Model.Model2D.Outline o in l)
            {
                if (!this.IsOverlappingOutline(o, m))
                {
                    m.Add(o);
                }
            }
            return m;
        }

        /// <summary>
        /// Creates an outline on the page named l for each curve, regenerates it and skips nulls,
        /// then removes overlaps the same way as GetOutlines. Null or empty curves give an empty
        /// list without the page being fetched.
        /// </summary>
        private System.Collections.Generic.IList<TFlex.Model.Model2D.Outline> BuildOutlines(System.Collections.Generic.IList<Geometry.Curve2D> k, string l)
        {
            System.Collections.Generic.List<TFlex.Model.Model2D.Outline> m = new System.Collections.Generic.List<TFlex.Model.Model2D.Outline>();
            if (k != null && k.Count > 0)
            {
                TFlex.Model.Page n = this.GetOrCreatePage(Document, l, false);
                for (int o = 0; o < k.Count; o++)
                {
                    TFlex.Model.Model2D.Outline p = k[o].BuildOutline(Document, n);
                    if (p != null)
                    {
                        p.Regenerate(false);
                        m.Add(p);
                    }
                }
            }
            System.Collections.Generic.List<TFlex.Model.Model2D.Outline> q = new System.Collections.Generic.List<TFlex.Model.Model2D.Outline>();
            foreach (TFlex.Model.Model2D.Outline r in m)
            {
                if (!this.IsOverlappingOutline(r, q))
                {
                    q.Add(r);
                }
            }
            return q;
        }

        /// <summary>
        /// Null outlines or a null builder from ToOutlineGroup both give a null contour; the
        /// builder runs with no sampler.
        /// </summary>
        private Geometry.Contour ExtractContour(App.Controls.PageOutlineSet k)
        {
            Geometry.ContourBuilder l = null;
            if (k != null)
            {
                l = this.ToOutlineGroup(k);
            }
            Geometry.Contour m = null;
            if (l != null)
            {
                m = l.Build((GeometryTools.CurveSampler)null);
            }
            return m;
        }

        /// <summary>
        /// Follows the same null-passing chain as ExtractContour, but the builder comes from
        /// BuildLinearDimensions.
        /// </summary>
        private Geometry.Contour BuildContour(System.Collections.Generic.IList<TFlex.Model.Model2D.Outline> k)
        {
            Geometry.ContourBuilder l = null;
            if (k != null)
            {
                l = this.BuildLinearDimensions(k);
            }
            Geometry.Contour m = null;
            if (l != null)
            {
                m = l.Build((GeometryTools.CurveSampler)null);
            }
            return m;
        }
        /// <summary>
        /// Fills twelve caches, each once: a cache is built only while it is null and its source
        /// from RefreshViewData exists. Each projection slot yields three caches. The main
        /// projection gives a view contour, the edge list gives outlines on a named page plus an
        /// edge contour, and the third projection gives a section contour.
        /// </summary>
        private void RefreshCaches()
        {
            bool k = false;
            System.DateTime l = System.DateTime.Now;
            if (FrontViews == null && frontProjection != null)
            {
                frontOutlines = this.GetOutlines(frontProjection);
                FrontViews = this.BuildContour(frontOutlines);
                k = true;
            }
            // An edge list needs at least one curve. An empty list leaves the cache null, so
            // BuildDimensionReport skips that slot.
            if (frontHiddenSet == null && frontEdges != null && frontEdges.Count > 0)
            {
                rightOutlines = this.BuildOutlines(frontEdges, Localization2.ResourceStrings.LookupString4244());
                frontHiddenSet = this.BuildContour(rightOutlines);
                k = true;
            }
            // FrontProjection feeds rightSectionSet, which BuildDimensionReport pairs with
            // frontHiddenSet and FrontViews.
            if (rightSectionSet == null && FrontProjection != null)
            {
                rightSectionOutlines = this.GetOutlines(FrontProjection);
                rightSectionSet = this.BuildContour(rightSectionOutlines);
                k = true;
            }
            // Top slot: topProjection, topEdges and RightProjection give RightViews,
            // frontHiddenSetAlt and rightSectionSetAlt.
            if (RightViews == null && topProjection != null)
            {
                frontOutlinesAlt = this.GetOutlines(topProjection);
                RightViews = this.BuildContour(frontOutlinesAlt);
                k = true;
            }
            if (frontHiddenSetAlt == null && topEdges != null && topEdges.Count > 0)
            {
                rightOutlinesAlt = this.BuildOutlines(topEdges, Localization2.ResourceStrings.LookupString4245());
                frontHiddenSetAlt = this.BuildContour(rightOutlinesAlt);
                k = true;
            }
            if (rightSectionSetAlt == null && RightProjection != null)
            {
                rightSectionOutlinesAlt = this.GetOutlines(RightProjection);
                rightSectionSetAlt = this.BuildContour(rightSectionOutlinesAlt);
                k = true;
            }
            // Right slot: rightProjection, rightEdges and TopProjection give TopViews, backLoops
            // and isometricSectionSet.
            if (TopViews == null && rightProjection != null)
            {
                topOutlines = this.GetOutlines(rightProjection);
                TopViews = this.BuildContour(topOutlines);
                k = true;
            }
            if (backLoops == null && rightEdges != null && rightEdges.Count > 0)
            {
                isometricOutlines = this.BuildOutlines(rightEdges, Localization2.ResourceStrings.LookupString4246());
                backLoops = this.BuildContour(isometricOutlines);
                k = true;
            }
            if (isometricSectionSet == null && TopProjection != null)
            {
                isometricSectionOutlines = this.GetOutlines(TopProjection);
                isometricSectionSet = this.BuildContour(isometricSectionOutlines);
                k = true;
            }
            // Isometric slot: isometricProjection, isometricEdges and BottomProjection give
            // BottomViews, leftLoops and isometricSectionSetAlt.
            if (BottomViews == null && isometricProjection != null)
            {
                topOutlinesAlt = this.GetOutlines(isometricProjection);
                BottomViews = this.BuildContour(topOutlinesAlt);
                k = true;
            }
            if (leftLoops == null && isometricEdges != null && isometricEdges.Count > 0)
            {
                isometricOutlinesAlt = this.BuildOutlines(isometricEdges, Localization2.ResourceStrings.LookupString4247());
                leftLoops = this.BuildContour(isometricOutlinesAlt);
                k = true;
            }
            if (isometricSectionSetAlt == null && BottomProjection != null)
            {
                isometricSectionOutlinesAlt = this.GetOutlines(BottomProjection);
                isometricSectionSetAlt = this.BuildContour(isometricSectionOutlinesAlt);
                k = true;
            }
          
            // Progress steps on every call, and timing is logged only if at least one cache was
            // built.
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            System.DateTime m = System.DateTime.Now;
            if (k)
            {
                this.LogTiming(unitsInfo, Localization2.ResourceStrings.LookupString4248(), l, m);
            }
        }

    }
}

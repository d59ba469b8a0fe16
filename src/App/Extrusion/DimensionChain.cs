/*
 * Draws a chain of segments across one or more rows, each row a filled band between two corner
 * points, with an overall dimension arrow and a label per segment. Draw first calls CollectNodes
 * to resolve each row's corner nodes from the owner's references, falling back to fixed default
 * corners. For each row, SegmentPoints are scaled to the band width, slanted by their angles and
 * pushed right so they don't overlap the previous segment. If the last one then runs past the
 * band, all of them are compressed to fit. The public fields must be set before drawing, and Clone
 * carries them over to the copy.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using App.Extrusion.Strings;

namespace App.Extrusion
{
    public class DimensionChain : TFlex.Model.Model2D.ProxyObject2D
    {
        protected override int TypeID => 1015;

        protected override string TypeName => StringTable.Text37();

        private TFlex.Model.Model2D.Node startNode;
        private TFlex.Model.Model2D.Node endNode;
        /// <summary>
        /// One entry per row, rebuilt by CollectNodes on every Draw; a null entry makes Draw use
        /// the default corner for that row.
        /// </summary>
        private List<TFlex.Model.Model2D.Node> startNodes = new List<TFlex.Model.Model2D.Node>();
        private List<TFlex.Model.Model2D.Node> endNodes = new List<TFlex.Model.Model2D.Node>();
        /// <summary>
        /// Read two at a time as the start and end of one segment: Item1 is a position in the row's
        /// model units and Item2 an edge angle in degrees. A trailing unpaired entry is not drawn,
        /// and entry 0 is read unconditionally, so the list must not be empty.
        /// </summary>
        public List<(double, double)> SegmentPoints;
        /// <summary>
        /// One entry per drawn row. Item1 is the model length mapped onto the row's width and must
        /// be nonzero; Item2 is the height that turns an angle into a horizontal run, as Item2 /
        /// tan(angle).
        /// </summary>
        public List<(double, double)> BaseOffsets;
        public double DimensionValue;
        /// <summary>
        /// Compared against radians: an angle within 0.01 of zero gets a run of 0 instead of a
        /// division by a near-zero tangent.
        /// </summary>
        private double angleTolerance = 0.01;
        public bool ShowFrame;
        public TFlex.Drawing.Rectangle FrameRect;
        public int FrameMargin;
        /// <summary>
        /// Indexed by segment number within a row, so it needs at least as many entries as a row
        /// has segments.
        /// </summary>
        public List<g.LabelObject> LabelObjects;
        public double GetGap()
        {
            return gap;
        }
        public void SetGap(double b)
        {
            gap = b;
        }
        protected override bool OnDelete()
        {
            return base.OnDelete();
        }
        /// <summary>
        /// Fallback layout when a row has no node: row d spans from (0, 200d) to (400, 70 + 200d).
        /// </summary>
        private int rowSpacing = 200;
        private int defaultWidth = 400;
        private int defaultHeight = 70;
        private double gap = 5;
        public DimensionChain()
        {
            
        }

        public DimensionChain(IntPtr b) : base(b)
        {
            
        }

        protected override void GetPropList(TFlex.Model.PropertyArray b)
        {
            base.GetPropList(b);
            b.Add(StringTable.Text38(), StringTable.Text0(), TFlex.Model.PropertyArray.Type.REAL);
        }
        /// <summary>
        /// Answers the property added in GetPropList with a fixed 1500, whatever the object's
        /// state.
        /// </summary>
        protected override double GetRealProp(string b)
        {
            if (b == StringTable.Text38())
            {
                return 1500;
            }
            return base.GetRealProp(b);
        }
        protected override void Draw(TFlex.Drawing.Graphics b)
        {
            // Must run first, because the loop below indexes startNodes and endNodes by row.
            CollectNodes();
            base.Draw(b);
            b.SetLineWidth(3);
            List<List<double>> c = new List<List<double>>();
            for (int d = 0; d < BaseOffsets.Count; d++)
            {
                c.Clear();
                b.Color = 0;
                TFlex.Drawing.Point e = new TFlex.Drawing.Point(0, d * rowSpacing);
                if (startNodes[d] != null)
                {
                    e = new TFlex.Drawing.Point(startNodes[d].AbsX, startNodes[d].AbsY);
                }
                TFlex.Drawing.Point f = new TFlex.Drawing.Point(defaultWidth, defaultHeight + d * rowSpacing);
                if (endNodes[d] != null)
                {
                    f = new TFlex.Drawing.Point(endNodes[d].AbsX, endNodes[d].AbsY);
                }
                var g = f.X - e.X;
                b.Rectangle(new TFlex.Drawing.Rectangle(e, f));
                b.Color = 8;
                b.FillRectangle(new TFlex.Drawing.Rectangle(e, f));
                b.Color = 8;
                if (ShowFrame)
                {
                    // Draws only the left and bottom sides of FrameRect, each inset by
                    // FrameMargin, and repeats them for every row.
                    TFlex.Drawing.Point j = new TFlex.Drawing.Point(FrameRect.Left + FrameMargin,FrameRect.Top - FrameMargin);
                    TFlex.Drawing.Point k = new TFlex.Drawing.Point(FrameRect.Left + FrameMargin,FrameRect.Bottom + FrameMargin);
                    TFlex.Drawing.Point l = new TFlex.Drawing.Point(FrameRect.Right - FrameMargin,FrameRect.Bottom + FrameMargin);
                    b.Line(j, k);
                    b.Line(k, l);
                }
                b.SetFontName(StringTable.Text39());
                b.FontSize = 3;
                b.Color = 7;
                // Scale from model units to drawing units: a 400-wide band with Item1 = 2000 gives
                // m = 0.2.
                var m = g / BaseOffsets[d].Item1;
                var n = false;
                var p = 0.0;
                // If the first segment's start edge gives a negative run p, every position is
                // shifted by -p so that edge starts inside the band.
                var q = SegmentPoints[0].Item2 / 180 * Math.PI;
                if (Math.Abs(q) > angleTolerance)
                {
                    p = BaseOffsets[d].Item2 / Math.Tan(q);
                }
                if (p < 0)
                {
                    n = true;
                }
                var r = 0.0;
                var s = 0.0;
                // Each pass turns one start/end pair into four x values: y and ab on the f.Y side,
                // and ac and af on the e.Y side, each offset by its edge's run.
                for (int t = 0; t < SegmentPoints.Count - 1; t = t + 2)
                {
                    b.SetLineWidth(3);
                    var u = SegmentPoints[t];
                    var v = u.Item1;
                    var w = 0.0;
                    var x = u.Item2 / 180 * Math.PI;
                    if (Math.Abs(x) > angleTolerance)
                    {
                        w = BaseOffsets[d].Item2 / Math.Tan(x);
                    }
                    if (n)
                    {
                        v = v - p;
                    }
                    var y = e.X + v * m;
                    var z = SegmentPoints[t + 1];
                    var aa = z.Item1;
                    if (n)
                    {
                        aa = aa - p;
                    }
                    var ab = e.X + aa * m;
                    var ac = e.X + v * m + w * m;
                    var ad = z.Item2 / 180 * Math.PI;
                    var ae = 0.0;
                    if (Math.Abs(ad) > angleTolerance)
                    {
                        ae = BaseOffsets[d].Item2 / Math.Tan(ad);
                    }
                    var af = e.X + aa * m + ae * m;
                    // Crossed edges pull the e.Y-side start a quarter of the way along. For
                    // example, y = 10, ab = 50, ac = 60 and af = 40 give ac = 20.
                    if (ac > af)
                    {
                        ac = y + (ab - y) / 4;
                    }
                    var ag = 0.0;
                    // r and s hold the previous segment's end x on each side, and ag shifts this
                    // segment right to clear them. A change of angle from the previous end point
                    // adds one more unit.
                    if (ac < r)
                    {
                        ag = r - ac;
                        if (t != 0)
                        {
                            if (u.Item2 != SegmentPoints[t - 1].Item2)
                            {
                                ag = ag + 1;
                            }
                        }
                    }
                    if (y < s)
                    {
                        ag = Math.Max(ag, s - y);
                    }
                    // If the end is still at or left of the start, it is set a quarter back from
                    // ab.
                    if (af <= ac)
                    {
                        af = ab - (ab - y) / 4;
                    }
                    var ah = ac + ag;
                    var ai = y + ag;
                    var aj = af + ag;
                    var ak = ab + ag;
                    // Stored in the order f.Y start, e.Y start, e.Y end, f.Y end, which the
                    // polyline below follows.
                    c.Add(new List<double>() { ai, ah, aj, ak });
                    r = aj;
                    s = ak;
                }
                TFlex.Drawing.Point al = new TFlex.Drawing.Point(e.X, f.Y + 4);
                TFlex.Drawing.Point am = new TFlex.Drawing.Point(f.X, f.Y + 4);
                b.Color = 0;
                b.SetLineWidth(0.5);
                // The overall dimension line is drawn 4 units past f.Y across the band, with
                // DimensionValue centred on it.
                b.ArrowLine(al, am, 1, 5, 1, 5);
                b.FontSize = 4;
                b.DrawText(new TFlex.Drawing.Point(e.X / 2 + f.X / 2, f.Y + 4), DimensionValue.ToString());
                // c is cleared at the start of each row, so each row draws only its own
                // segments.
                if (c.Count() > 0)
                {
                    var an = 1.0;
                    // If the shifted segments run past the band, all x values are compressed
                    // toward e.X. For example, e.X = 0, f.X = 400 and ao = 500 give an = 1.25, so
                    // 500 maps to 400.
                    var ao = Math.Max(c.Last()[2], c.Last()[3]);
                    if (ao > f.X)
                    {
                        an = (ao - e.X) / g;
                    }
                    for (int ap = 0; ap < c.Count(); ap++)
                    {
                        var aq = c[ap];
                        b.SetLineWidth(3);
                        var ar = new TFlex.Drawing.Polyline();
                        var @as = e.X + (aq[0] - e.X) / an;
                        var at = e.X + (aq[1] - e.X) / an;
                        var au = e.X + (aq[2] - e.X) / an;
                        var av = e.X + (aq[3] - e.X) / an;
                        ar.Add(@as, f.Y);
                        ar.Add(at, e.Y);
                        ar.Add(au, e.Y);
                        ar.Add(av, f.Y);
                        b.Color = 0;
                        b.Polyline(ar);
                        b.Color = 7;
                        b.Fill(ar);
                        // The label x is the middle of the segment's inner span; a leader runs
                        // from mid-height to 3 units from e.Y, and the text sits 9 units from e.Y.
                        var aw = (Math.Max(@as, at) + Math.Min(au, av)) / 2;
                        var ax = (e.Y + f.Y) / 2;
                        b.Color = 0;
                        var ay = e.Y - 9;
                        var az = e.Y - 3;
                        b.FontSize = 5;
                        b.SetLineWidth(0.5);
                        b.Line(new TFlex.Drawing.Point(aw, ax), new TFlex.Drawing.Point(aw, az));
                        b.DrawText(new TFlex.Drawing.Point(aw, ay), LabelObjects[ap].GetLabel().ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Row b reads owner references 9 + 2b and 10 + 2b as its start and end nodes (row 0 reads
        /// 9 and 10, row 1 reads 11 and 12), storing null for anything that isn't a Node. startNode
        /// and endNode end up holding the last row's values.
        /// </summary>
        private void CollectNodes()
        {
            startNodes.Clear();
            endNodes.Clear();
            for (int b = 0; b < BaseOffsets.Count; b++)
            {
                var c = base.Owner2D.GetReference(9 + 2 * b);
                startNode = c is TFlex.Model.Model2D.Node ? c as TFlex.Model.Model2D.Node : null;
                startNodes.Add(startNode);
                var d = base.Owner2D.GetReference(10 + 2 * b);
                endNode = d is TFlex.Model.Model2D.Node ? d as TFlex.Model.Model2D.Node : null;
                endNodes.Add(endNode);
            }
        }
        protected override TFlex.Model.ProxyObject Clone(IntPtr b)
        {
            // The three lists are assigned, not copied, so the clone shares them with this object;
            // the node lists are left to Draw, which rebuilds them through CollectNodes.
            DimensionChain c = base.Clone(b) as DimensionChain;
            c.SetGap(GetGap());
            c.DimensionValue = DimensionValue;
            c.SegmentPoints = SegmentPoints;
            c.BaseOffsets = BaseOffsets;
            c.LabelObjects = LabelObjects;
            c.ShowFrame = ShowFrame;
            c.FrameMargin = FrameMargin;
            c.FrameRect = FrameRect;
            return c;
        }
        protected override void AdjustPopupToolBarButtonSet(TFlex.Model.View b, TFlex.PopupToolBarButtonSet c)
        {
            base.AdjustPopupToolBarButtonSet(b, c);
        }
    }
}

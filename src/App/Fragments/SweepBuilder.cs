using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// Sweeps a catalogue profile along a bent path (BendLineBuilder.BuildBendFragments: a rail bent round the posts of a
    /// framed, grid or braced railing) as straight parts of the profile: Prepare samples the path's edges (a straight
    /// edge by its ends, any other divided into the attributes' segment count; reversed as the attributes say), Validate
    /// refuses a sweep without a profile or without two points (the builder drops that path), BuildContour lays the parts
    /// between the points: moved along the normal by the offset and, set Inner or Outer, across the path by half the
    /// side's thickness (the other way when mirrored), the last point joined to the first when closed, parts running on in
    /// one line merged into one when merged; CreateFragments makes each part a fragment of the profile between its ends,
    /// its up side the normal (the other way when flipped). The thickness is in document units and taken to model units by
    /// the document scale the builder is made with, as the offset comes already scaled. The section, the tangent and the
    /// profile's edge references are kept as handed in.
    /// </summary>
    public class SweepBuilder
    {
        private readonly double scale;
        private Status.SteelSection profile;
        private double section;
        private BendAttributes attributes = new BendAttributes();
        private bool closed;
        private bool flipped;
        private bool merged;
        private PathSource path;
        private Direction normal = new Direction(0.0, 0.0, 1.0);
        private Direction tangent = new Direction(1.0, 0.0, 0.0);
        private double offset;
        private readonly List<Point3D> points = new List<Point3D>();
        private readonly List<KeyValuePair<Point3D, Point3D>> parts = new List<KeyValuePair<Point3D, Point3D>>();
        private readonly List<TopolReference> edges = new List<TopolReference>();
        private bool collecting;

        public SweepBuilder(double scale)
        {
            this.scale = scale;
        }

        public void SetProfile(Status.SteelSection value) => profile = value;

        public void SetSection(double value) => section = value;

        public void SetAttributes(BendAttributes value) => attributes = value ?? new BendAttributes();

        public void SetClosed(bool value) => closed = value;

        public void SetFlipped(bool value) => flipped = value;

        public void SetMerged(bool value) => merged = value;

        public void SetPath(PathSource value) => path = value;

        public void SetNormal(Direction value) => normal = value.NormalizedVector();

        public Direction GetNormal() => normal;

        public void SetTangent(Direction value) => tangent = value;

        public void SetOffset(double value) => offset = value;

        public void Prepare()
        {
            points.Clear();
            if (path == null)
                return;
            foreach (BaseEdge edge in path.GetEdges())
            {
                if (edge?.Curve == null || edge.Interval == null)
                    continue;
                int count = edge.Curve is BaseLineCurve ? 1 : attributes.GetSegments().Count;
                double from = edge.Interval.Start;
                double to = edge.Interval.End;
                for (int k = 0; k <= count; k++)
                {
                    Point3D point = edge.Curve.Eval(from + (to - from) * k / count);
                    if (point != null && (points.Count == 0 || points[points.Count - 1].Distance(point) > 1E-09))
                        points.Add(point);
                }
            }
            if (attributes.Reversed)
                points.Reverse();
        }

        public void Validate()
        {
            if (profile == null)
                throw new InvalidOperationException(nameof(profile));
            if (points.Count < 2)
                throw new InvalidOperationException(nameof(points));
        }

        public void BuildContour()
        {
            parts.Clear();
            var ends = new List<Point3D>(points);
            if (closed && ends.Count > 2 && ends[0].Distance(ends[ends.Count - 1]) > 1E-09)
                ends.Add(ends[0]);
            double side = 0.0;
            if (attributes.Align == BendAttributes.Alignment.Inner)
                side = -attributes.GetSide().Thickness * scale / 2.0;
            else if (attributes.Align == BendAttributes.Alignment.Outer)
                side = attributes.GetSide().Thickness * scale / 2.0;
            if (attributes.Mirrored)
                side = -side;
            for (int k = 0; k + 1 < ends.Count; k++)
            {
                Direction along = (ends[k + 1] - ends[k]).NormalizedVector();
                Direction across = along.CrossProduct(normal);
                Direction shift = normal * offset + (across.Length > 1E-12 ? across.NormalizedVector() * side : new Direction(0.0, 0.0, 0.0));
                Point3D start = ends[k] + shift;
                Point3D end = ends[k + 1] + shift;
                if (merged && parts.Count > 0)
                {
                    KeyValuePair<Point3D, Point3D> last = parts[parts.Count - 1];
                    Direction before = (last.Value - last.Key).NormalizedVector();
                    if (before.CrossProduct(along).Length < 1E-09 && before * along > 0)
                    {
                        parts[parts.Count - 1] = new KeyValuePair<Point3D, Point3D>(last.Key, end);
                        continue;
                    }
                }
                parts.Add(new KeyValuePair<Point3D, Point3D>(start, end));
            }
        }

        public void BeginEdges()
        {
            edges.Clear();
            collecting = true;
        }

        public void AddEdge(TopolReference reference)
        {
            if (collecting && reference != null)
                edges.Add(reference);
        }

        public void EndEdges() => collecting = false;

        public List<Fragment3D> CreateFragments(Document document)
        {
            var fragments = new List<Fragment3D>();
            if (document == null || profile == null)
                return fragments;
            var element = new ProfileElement(profile);
            Direction up = flipped ? -normal : normal;
            foreach (KeyValuePair<Point3D, Point3D> part in parts)
            {
                Fragment3D fragment = element.CreateFragmentBetweenPoints(document, part.Key, part.Value, new ModelDirection(up), false);
                if (fragment != null)
                    fragments.Add(fragment);
            }
            return fragments;
        }
    }
}

/*
 * Packs item specifications into columns whose stacked height must fit a profile's usable length
 * and whose layer count must stay within the profile's Limit, then merges identical columns into
 * counted results. Calculate expands the input into single units, runs four packing strategies
 * over the same prepared list, and keeps the one with the fewest columns. Each strategy clones the
 * units it uses and builds columns through PutItem, which grows a column's height and records one
 * layer and two marks. Export then groups the chosen columns by their layer pattern.
 */
using ac;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry2 {
    public sealed class RouteEngine
    {
        /// <summary>
        /// Each candidate is a full packing. OrderBy is stable, so on a tie in column count and in
        /// distinct exported patterns the earlier list entry wins, the descending sort first.
        /// Export runs once per candidate for the tiebreak and again on the winner.
        /// </summary>
        public IEnumerable<RouteResult> Calculate(IEnumerable<SweepSettings> items, ProfileSettings profile)
        {
            if (items == null)
            {
                throw new ArgumentNullException(ac.Formatter.J());
            }
            if (profile == null)
            {
                throw new ArgumentNullException(ac.Formatter.i());
            }
            List<SweepSettings> prepared = PrepareItems(items, profile);
            // The list is empty when every item is null, has Index of zero or less, or is taller
            // than the usable length.
            if (prepared.Count == 0)
            {
                return Enumerable.Empty<RouteResult>();
            }
            return Export(Enumerable.First(new List<List<Column>>
            {
                Sorted(prepared, profile, true),
                Sorted(prepared, profile, false),
                Repeated(prepared, profile),
                GroupedBestFit(prepared, profile)
            }.OrderBy((List<Column> h) => h.Count).ThenBy((List<Column> h) => Enumerable.Count(Export(h, profile)))), profile);
        }

        /// <summary>
        /// Index is used as a quantity. An item with Index 3 becomes three clones with Index 1, so
        /// the caller's objects are never given a new Scale. Example: Length 100, Depth 5,
        /// Thickness 5 gives a limit of 90. An item with Scale 0 and Offset 95 takes height 95 and
        /// is dropped.
        /// </summary>
        private static List<SweepSettings> PrepareItems(IEnumerable<SweepSettings> items, ProfileSettings profile)
        {
            double limit = SegmentMetrics.UsableLength(profile);
            return Enumerable.ToList(Enumerable.Where(Enumerable.Select(Enumerable.SelectMany(Enumerable.Where(items, (SweepSettings d) => d != null && d.Index > 0), (SweepSettings x) => Enumerable.Select(Enumerable.Range(0, x.Index), (int n) => CloneSingle(x))), (SweepSettings d) =>
            {
                d.Scale = SegmentMetrics.NormalizedScale(d);
                return d;
            }), (SweepSettings d) => d.Scale <= limit));
        }

        /// <summary>
        /// Sorts by Scale and then Count before best-fit. It clones again so that this strategy's
        /// columns hold their own copies.
        /// </summary>
        private static List<Column> Sorted(List<SweepSettings> items, ProfileSettings profile, bool descending)
        {
            IEnumerable<SweepSettings> ordered = descending
                ? Enumerable.ThenBy(Enumerable.OrderByDescending(items, (SweepSettings d) => d.Scale), (SweepSettings d) => d.Count)
                : Enumerable.ThenBy(Enumerable.OrderBy(items, (SweepSettings d) => d.Scale), (SweepSettings d) => d.Count);
            return BestFit(Enumerable.ToList(Enumerable.Select(ordered, CloneSingle)), profile);
        }

        /// <summary>
        /// Groups identical items by KeyOf, builds one greedy layer, and repeats that layer as many
        /// times as every involved group's remaining stock allows. Example: a group has 7 left and
        /// the layer holds 2 of it, so it is repeated 3 times and 1 is left for later rounds.
        /// </summary>
        private static List<Column> Repeated(List<SweepSettings> items, ProfileSettings profile)
        {
            List<ItemGroup> groups = Enumerable.ToList(Enumerable.ThenBy(Enumerable.OrderByDescending(Enumerable.Select(Enumerable.GroupBy(items, KeyOf), delegate (IGrouping<string, SweepSettings> y)
            {
                ItemGroup group = new ItemGroup();
                group.Item = CloneSingle(Enumerable.First(y));
                group.Remaining = Enumerable.Count(y);
                return group;
            }), (ItemGroup t) => t.Item.Scale), (ItemGroup t) => t.Item.Count));
            List<Column> result = new List<Column>();
            int guard = 0;
            // Each round places at least one unit or breaks, so Remaining keeps falling. The guard
            // is an extra cap on rounds.
            while (Enumerable.Any(groups, (ItemGroup t) => t.Remaining > 0) && guard++ < 100000)
            {
                List<SweepSettings> layer = BuildLayer(groups, profile);
                // An empty layer means nothing more can fit, for example when Limit is zero or
                // less, so the leftover units are not placed.
                if (layer.Count == 0)
                {
                    break;
                }
                Dictionary<string, int> counts = Enumerable.ToDictionary(Enumerable.GroupBy(layer, KeyOf), (IGrouping<string, SweepSettings> y) => y.Key, (IGrouping<string, SweepSettings> y) => Enumerable.Count(y));
                int times = int.MaxValue;
                foreach (KeyValuePair<string, int> d in counts)
                {
                    KeyValuePair<string, int> r = d;
                    // Group keys are unique because the groups come from GroupBy on the same key.
                    ItemGroup found = Enumerable.First(groups, (ItemGroup t) => KeyOf(t.Item) == r.Key);
                    times = Math.Min(times, found.Remaining / r.Value);
                }
                // BuildLayer never takes more copies of a key than Remaining, so the division is
                // at least 1. The floor only keeps the repeat count positive.
                if (times < 1)
                {
                    times = 1;
                }
                for (int p = 0; p < times; p++)
                {
                    Column column = new Column();
                    foreach (SweepSettings item in layer)
                    {
                        // The first layer in a column sits flush. Each later layer is separated by
                        // the profile Height, floored at zero.
                        double gap = column.Layers.Count == 0 ? 0.0 : Math.Max(0.0, profile.Height);
                        PutItem(column, item, gap, profile);
                    }
                    result.Add(column);
                }
                foreach (KeyValuePair<string, int> d in counts)
                {
                    KeyValuePair<string, int> r = d;
                    ItemGroup found = Enumerable.First(groups, (ItemGroup t) => KeyOf(t.Item) == r.Key);
                    found.Remaining = found.Remaining - r.Value * times;
                }
            }
            return result;
        }

        /// <summary>
        /// Orders whole groups by their first item's Scale, descending, then Count, so identical
        /// items stay adjacent when fed to best-fit.
        /// </summary>
        private static List<Column> GroupedBestFit(List<SweepSettings> items, ProfileSettings profile)
        {
            return BestFit(Enumerable.ToList(Enumerable.SelectMany(Enumerable.ThenBy(Enumerable.OrderByDescending(Enumerable.GroupBy(items, KeyOf), (IGrouping<string, SweepSettings> c) => Enumerable.First(c).Scale), (IGrouping<string, SweepSettings> c) => Enumerable.First(c).Count), (IGrouping<string, SweepSettings> c) => Enumerable.Select(c, CloneSingle))), profile);
        }

        /// <summary>
        /// Makes repeated passes over the groups that still have stock, tallest first. Each pass
        /// adds one copy of every group that still fits, and passes stop once one adds nothing.
        /// Example: target 90, spacing 2, sizes 40 and 30. Pass one reaches 40 and then 72. Pass
        /// two would give 114 or 104, so the layer is [40, 30].
        /// </summary>
        private static List<SweepSettings> BuildLayer(List<ItemGroup> groups, ProfileSettings profile)
        {
            double targetHeight = SegmentMetrics.UsableLength(profile);
            double spacing = Math.Max(0.0, profile.Height);
            List<SweepSettings> result = new List<SweepSettings>();
            double current = 0.0;
            // Counters track how many copies of each key this layer took, so a group never gives
            // more than its Remaining.
            Dictionary<string, int> counters = Enumerable.ToDictionary(groups, (ItemGroup t) => KeyOf(t.Item), (ItemGroup t) => 0);
            bool added = true;
            while (added)
            {
                added = false;
                foreach (ItemGroup wrap in Enumerable.ThenBy(Enumerable.OrderByDescending(Enumerable.Where(groups, (ItemGroup t) => t.Remaining > 0), (ItemGroup t) => t.Item.Scale), (ItemGroup t) => t.Item.Count))
                {
                    string key = KeyOf(wrap.Item);
                    if (counters[key] >= wrap.Remaining)
                    {
                        continue;
                    }
                    // Checked before adding, so a layer never exceeds Limit items.
                    if (result.Count >= profile.Limit)
                    {
                        return result;
                    }
                    double extra = result.Count == 0 ? 0.0 : spacing;
                    if (current + extra + wrap.Item.Scale <= targetHeight)
                    {
                        result.Add(CloneSingle(wrap.Item));
                        current += extra + wrap.Item.Scale;
                        counters[key]++;
                        added = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For each item, picks the open column that would leave the least room after adding it. An
        /// open column has fewer than Limit layers and stays within the usable length. Example:
        /// target 90, spacing 2, columns at 50 and 70, item 15. That gives residuals of 23 and 3,
        /// so the second column is chosen. Because the comparison is strict, the first column wins
        /// a tie.
        /// </summary>
        private static List<Column> BestFit(List<SweepSettings> items, ProfileSettings profile)
        {
            double targetHeight = SegmentMetrics.UsableLength(profile);
            double spacing = Math.Max(0.0, profile.Height);
            List<Column> result = new List<Column>();
            foreach (SweepSettings item in items)
            {
                bool inserted = false;
                int bestIndex = -1;
                double bestWaste = double.MaxValue;
                for (int i = 0; i < result.Count; i++)
                {
                    Column col = result[i];
                    if (col.Layers.Count >= profile.Limit)
                    {
                        continue;
                    }
                    double extra = col.Layers.Count == 0 ? 0.0 : spacing;
                    double nextH = col.Height + extra + item.Scale;
                    if (nextH > targetHeight)
                    {
                        continue;
                    }
                    double residual = targetHeight - nextH;
                    if (residual < bestWaste)
                    {
                        bestWaste = residual;
                        bestIndex = i;
                    }
                }
                if (bestIndex >= 0)
                {
                    Column chosen = result[bestIndex];
                    double extra2 = chosen.Layers.Count == 0 ? 0.0 : spacing;
                    PutItem(chosen, item, extra2, profile);
                    inserted = true;
                }
                // When no column qualifies, a new column is started whatever Limit is, so every
                // item gets placed.
                if (!inserted)
                {
                    Column col2 = new Column();
                    PutItem(col2, item, 0.0, profile);
                    result.Add(col2);
                }
            }
            return result;
        }

        /// <summary>
        /// Positions are measured from the profile Depth. The first mark is at the item's bottom
        /// and carries Spacing. The second is at its top plus the spacing and carries Span.
        /// Example: Depth 5, an empty column, Scale 20 and Height 2 give marks at 5 and 27, and the
        /// column Height becomes 20.
        /// </summary>
        private static void PutItem(Column column, SweepSettings item, double gap, ProfileSettings profile)
        {
            double old = profile.Depth + column.Height + gap;
            column.Height = column.Height + (gap + item.Scale);
            List<RouteLayer> layers = column.Layers;
            RouteLayer layer = new RouteLayer();
            layer.Size = item.Scale;
            // A negative Count is floored at 0 before the unsigned cast.
            layer.Count = (uint)Math.Max(0, item.Count);
            layer.Pitch = item.Pitch;
            layer.Spacing = item.Spacing;
            layer.Angle = item.Angle;
            layer.Span = item.Span;
            // An Offset of zero or less falls back to the item's Scale.
            layer.Offset = item.Offset > 0.0 ? item.Offset : item.Scale;
            layers.Add(layer);
            double v = Math.Max(0.0, profile.Height);
            List<RouteMark> sts = column.Marks;
            RouteMark stCBB = new RouteMark();
            stCBB.Position = AngleMath.RoundToHundredths(old);
            stCBB.Value = item.Spacing;
            sts.Add(stCBB);
            List<RouteMark> sts2 = column.Marks;
            RouteMark stCCC = new RouteMark();
            stCCC.Position = AngleMath.RoundToHundredths(old + item.Scale + v);
            stCCC.Value = item.Span;
            sts2.Add(stCCC);
        }

        /// <summary>
        /// The key is built only from each layer's Count and Size, in stacking order. Columns that
        /// differ only in other layer fields merge, and the result keeps the first column's marks
        /// and layer objects. Count records how many columns share the pattern.
        /// </summary>
        private static IEnumerable<RouteResult> Export(IEnumerable<Column> columns, ProfileSettings profile)
        {
            Dictionary<string, RouteResult> dictionary = new Dictionary<string, RouteResult>(StringComparer.Ordinal);
            foreach (Column wrap in columns)
            {
                string text = string.Join(ac.Formatter.j(), Enumerable.Select(wrap.Layers, (RouteLayer b2) => b2.Count.ToString() + ac.Formatter.K() + b2.Size.ToString(ac.Formatter.k())));
                if (!dictionary.TryGetValue(text, out RouteResult value))
                {
                    RouteResult pallet = new RouteResult();
                    pallet.Count = 0u;
                    pallet.Length = profile.Length;
                    pallet.Tolerance = profile.Tolerance;
                    value = pallet;
                    foreach (RouteMark st in wrap.Marks)
                    {
                        value.AddMark(st);
                    }
                    foreach (RouteLayer l in wrap.Layers)
                    {
                        value.AddLayer(l);
                    }
                    dictionary[text] = value;
                }
                RouteResult result = value;
                result.Count = result.Count + 1u;
            }
            return dictionary.Values;
        }

        /// <summary>
        /// Identity uses Count, Scale, Spacing and Span only. Items that differ only in Offset,
        /// Pitch, Angle or Gap share a key, and in Repeated they are all placed as copies of the
        /// group's first item.
        /// </summary>
        private static string KeyOf(SweepSettings item)
        {
            return item.Count.ToString() + ac.Formatter.K() + item.Scale.ToString(ac.Formatter.k()) + ac.Formatter.K() + item.Spacing.ToString(ac.Formatter.L()) + ac.Formatter.K() + item.Span.ToString(ac.Formatter.L());
        }

        /// <summary>
        /// Returns a new instance with Index 1, marking it as one unit, so later changes to the
        /// copy leave the source untouched.
        /// </summary>
        private static SweepSettings CloneSingle(SweepSettings item)
        {
            SweepSettings ba = new SweepSettings();
            ba.Count = item.Count;
            ba.Scale = item.Scale;
            ba.Offset = item.Offset;
            ba.Pitch = item.Pitch;
            ba.Angle = item.Angle;
            ba.Spacing = item.Spacing;
            ba.Span = item.Span;
            ba.Gap = item.Gap;
            ba.Index = 1;
            return ba;
        }

        private sealed class ItemGroup
        {
            public SweepSettings Item { get; set; }

            /// <summary>
            /// Copies of Item not yet placed in any column.
            /// </summary>
            public int Remaining { get; set; }
        }

        private sealed class Column
        {
            private readonly List<RouteMark> marks = new List<RouteMark>();
            private readonly List<RouteLayer> layers = new List<RouteLayer>();

            /// <summary>
            /// The sum of the layer sizes and gaps, not counting the profile Depth.
            /// </summary>
            public double Height { get; set; }

            public List<RouteMark> Marks
            {
                get { return marks; }
            }

            public List<RouteLayer> Layers
            {
                get { return layers; }
            }
        }
    }

    public static class SegmentMetrics
    {
        /// <summary>
        /// Example: Length 100, Depth 5 and Thickness 3 give 92. Negative results are floored at 0,
        /// and then no item of positive height fits.
        /// </summary>
        public static double UsableLength(ProfileSettings d)
        {
            double usedExtra = d.Depth + d.Thickness;
            double free = d.Length - usedExtra;
            return free < 0.0 ? 0.0 : free;
        }

        public static double NonNegativeHeight(ProfileSettings d)
        {
            return d.Height < 0.0 ? 0.0 : d.Height;
        }

        /// <summary>
        /// Uses Scale when it is positive, otherwise Offset, and rounds the value with
        /// AngleMath.RoundToHundredths.
        /// </summary>
        public static double NormalizedScale(SweepSettings d)
        {
            double height = d.Scale > 0.0 ? d.Scale : d.Offset;
            return AngleMath.RoundToHundredths(height);
        }
    }

    public sealed class RouteResult
    {
        private readonly List<RouteMark> marks = new List<RouteMark>();

        private readonly List<RouteLayer> layers = new List<RouteLayer>();

        /// <summary>
        /// The number of packed columns that share this layer pattern.
        /// </summary>
        public uint Count { get; set; }

        public double Length { get; set; }

        public double Tolerance { get; set; }

        public IEnumerable<RouteMark> Marks
        {
            get { return marks; }
        }

        public IEnumerable<RouteLayer> Layers
        {
            get { return layers; }
        }

        public void AddMark(RouteMark d)
        {
            marks.Add(d);
        }

        public void AddLayer(RouteLayer d)
        {
            layers.Add(d);
        }
    }

    public sealed class RouteLayer
    {
        public double Size { get; set; }

        public uint Count { get; set; }

        public double Pitch { get; set; }

        public double Spacing { get; set; }

        public double Angle { get; set; }

        public double Span { get; set; }

        public double Offset { get; set; }
    }

    public sealed class RouteMark
    {
        public double Position { get; set; }

        public double Value { get; set; }
    }
}

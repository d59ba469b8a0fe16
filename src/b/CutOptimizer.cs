using System;
using System.Collections.Generic;
using System.Linq;

namespace b
{
    /// <summary>
    /// The one-dimensional cut-stock optimiser: lays the pieces (each as many times as its quantity) onto stock bars,
    /// longest first, each into the open bar it leaves the least room in (a new bar when none takes it); in the
    /// optimal mode it then searches the layouts for the fewest bars. Bars laid alike are gathered into one pattern
    /// with their count. On a bar the first piece starts at the start offset, a blade thickness plus the distance
    /// between cuts lies between pieces, and the clamp length at its end stays uncut; a bar takes at most the given
    /// number of pieces. No pattern comes back when a piece does not fit the usable length of a bar.
    /// </summary>
    public class CutOptimizer
    {
        private const double Tolerance = 1e-9;

        /// <summary>The most layouts the optimal mode tries; past them the fewest bars found stand.</summary>
        private const int MaxSteps = 200000;

        public IEnumerable<CutResult> Optimize(IEnumerable<CutPiece> pieces, CutRequest request)
        {
            if (pieces == null || request == null)
                return Enumerable.Empty<CutResult>();
            double usable = request.StockLength - request.StartOffset - request.MinClampLen;
            double gap = request.BladeThickness + request.DistBetweenCuts;
            int maxCuts = request.MaxCuts > 0 ? request.MaxCuts : int.MaxValue;
            List<CutPiece> instances = pieces.Where(p => p != null)
                .SelectMany(p => Enumerable.Repeat(p, Math.Max(p.Quantity, 0)))
                .OrderByDescending(p => p.Length).ThenBy(p => p.Number).ToList();
            if (instances.Count == 0 || instances.Any(p => p.Length <= 0 || p.Length > usable + Tolerance))
                return Enumerable.Empty<CutResult>();

            var bars = new List<List<CutPiece>>();
            var used = new List<double>();
            foreach (CutPiece piece in instances)
            {
                int best = -1;
                double bestRoom = double.MaxValue;
                for (int i = 0; i < bars.Count; i++)
                {
                    if (bars[i].Count >= maxCuts)
                        continue;
                    double room = usable - used[i] - gap - piece.Length;
                    if (room >= -Tolerance && room < bestRoom)
                    {
                        best = i;
                        bestRoom = room;
                    }
                }
                if (best < 0)
                {
                    bars.Add(new List<CutPiece> { piece });
                    used.Add(piece.Length);
                }
                else
                {
                    bars[best].Add(piece);
                    used[best] += gap + piece.Length;
                }
            }

            if (request.Mode == CutMode.Optimal)
                bars = Fewest(instances, usable, gap, maxCuts, bars);

            var results = new List<CutResult>();
            var keys = new List<string>();
            foreach (List<CutPiece> bar in bars)
            {
                string key = string.Join(";", bar.Select(p => p.Number + "/" + p.Length + "/" + p.StartAngle + "/" + p.EndAngle));
                int found = keys.IndexOf(key);
                if (found >= 0)
                {
                    results[found].Quantity++;
                    continue;
                }
                keys.Add(key);
                results.Add(Lay(bar, request, gap));
            }
            return results;
        }

        /// <summary>
        /// Searches the layouts depth first (each piece, longest first, into each open bar that takes it, then into a new
        /// bar) for one of fewer bars than the best found, until no layout can have fewer: the pieces' lengths with a gap
        /// each fill at most the usable length and a gap of every bar, and a bar takes at most the most cuts.
        /// </summary>
        private static List<List<CutPiece>> Fewest(List<CutPiece> instances, double usable, double gap, int maxCuts, List<List<CutPiece>> best)
        {
            int fewest = Math.Max((int)Math.Ceiling(instances.Sum(p => p.Length + gap) / (usable + gap) - Tolerance), (int)Math.Ceiling(instances.Count / (double)maxCuts));
            var bars = new List<List<CutPiece>>();
            var used = new List<double>();
            int steps = 0;

            void Place(int index)
            {
                if (best.Count <= fewest || ++steps > MaxSteps)
                    return;
                if (index == instances.Count)
                {
                    best = bars.Select(bar => bar.ToList()).ToList();
                    return;
                }
                CutPiece piece = instances[index];
                // Two bars filled alike take the piece alike: only the first is tried.
                var tried = new HashSet<(double, int)>();
                for (int i = 0; i < bars.Count; i++)
                {
                    if (bars[i].Count >= maxCuts || used[i] + gap + piece.Length > usable + Tolerance || !tried.Add((used[i], bars[i].Count)))
                        continue;
                    bars[i].Add(piece);
                    used[i] += gap + piece.Length;
                    Place(index + 1);
                    bars[i].RemoveAt(bars[i].Count - 1);
                    used[i] -= gap + piece.Length;
                }
                if (bars.Count + 1 < best.Count)
                {
                    bars.Add(new List<CutPiece> { piece });
                    used.Add(piece.Length);
                    Place(index + 1);
                    bars.RemoveAt(bars.Count - 1);
                    used.RemoveAt(used.Count - 1);
                }
            }

            Place(0);
            return best;
        }

        private static CutResult Lay(List<CutPiece> bar, CutRequest request, double gap)
        {
            var result = new CutResult { Quantity = 1, Length = request.StockLength };
            CutSide side = request.IsCutPositionLeft ? CutSide.Left : CutSide.Right;
            double cursor = request.StartOffset;
            foreach (CutPiece piece in bar)
            {
                double start = cursor;
                double end = cursor + piece.Length;
                // Measured from the right end, a piece's offset is where it ends counted from there.
                double offset = side == CutSide.Left ? start : request.StockLength - end;
                result.Positions.Add(new CutPosition
                {
                    Offset = offset,
                    Length = piece.Length,
                    Kind = piece.Number,
                    StartAngle = piece.StartAngle,
                    EndAngle = piece.EndAngle,
                    FlangeAngle = piece.StartFlangeAngle,
                    Depth = piece.Height,
                    Side = side,
                });
                result.Angles.Add(new CutAngle { Position = side == CutSide.Left ? start : request.StockLength - start, Angle = piece.StartAngle });
                result.Angles.Add(new CutAngle { Position = side == CutSide.Left ? end : request.StockLength - end, Angle = piece.EndAngle });
                cursor = end + gap;
            }
            result.Waste = request.StockLength - (cursor - gap);
            return result;
        }
    }
}

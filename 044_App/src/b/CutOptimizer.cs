using System;
using System.Collections.Generic;
using System.Linq;

namespace b
{
    /// <summary>
    /// The one-dimensional cut-stock optimiser: lays the pieces (each as many times as its quantity) onto stock bars,
    /// longest first, each into the open bar it leaves the least room in (a new bar when none takes it), then
    /// gathers bars laid alike into one pattern with their count. On a bar the first piece starts at the start
    /// offset, a blade thickness plus the distance between cuts lies between pieces, and the clamp length at its end
    /// stays uncut; a bar takes at most the given number of pieces. No pattern comes back when a piece does not fit
    /// the usable length of a bar.
    /// </summary>
    public class CutOptimizer
    {
        private const double Tolerance = 1e-9;

        public IEnumerable<CutResult> A(IEnumerable<CutPiece> pieces, CutRequest request)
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

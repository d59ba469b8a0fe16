using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BoltLayouts
{
    /// <summary>
    /// The bolt positions of an array and the part of the plane the layout drawing shows (used by
    /// the two layout panels): the bolts' bounds with an edge of one hole pitch, widened to the drawing's
    /// aspect: GetMinX() and GetMinY() its lower left corner, GetMaxX() and GetMaxY() its upper right one. The positions are the array's own
    /// (millimetres, before its rotation): the linear family by the distances between the bolts (staggered rows shifted
    /// by half the first horizontal distance, one row or one column with one count), circular on the pitch circle.
    /// </summary>
    public class LayoutCalculator
    {
        private readonly double minX;
        private readonly double minY;
        private readonly double maxX;
        private readonly double maxY;

        public LayoutCalculator(BoltVariables.LinearBoltArray array, int width, int height)
            : this(Positions(array.GetKind().a(), array.GetHorizontalCount(), array.GetVerticalCount(), array.GetCircleCount(), array.GetHorizontalDistances().Select(p => p.Value), array.GetVerticalDistances().Select(p => p.Value), array.GetCircleDiameter().Value), width, height)
        {
        }

        public LayoutCalculator(BoltVariables.LongholeArrayData data, int width, int height)
            : this(Positions((int)data.GetMode(), data.GetHorizontalCount(), data.GetVerticalCount(), data.GetCircleCount(), data.GetHorizontalDistances().Select(p => p.Value), data.GetVerticalDistances().Select(p => p.Value), data.GetCircleDiameter().Value), width, height)
        {
        }

        private LayoutCalculator(IList<PointF> positions, int width, int height)
        {
            double x0 = positions.Count > 0 ? positions.Min(p => p.X) : 0d;
            double y0 = positions.Count > 0 ? positions.Min(p => p.Y) : 0d;
            double x1 = positions.Count > 0 ? positions.Max(p => p.X) : 0d;
            double y1 = positions.Count > 0 ? positions.Max(p => p.Y) : 0d;
            double edge = Math.Max(10d, Math.Max(x1 - x0, y1 - y0) / 4d);
            x0 -= edge;
            y0 -= edge;
            x1 += edge;
            y1 += edge;
            if (width > 0 && height > 0)
            {
                double aspect = (double)width / height;
                double w = x1 - x0, h = y1 - y0;
                if (w / h < aspect)
                {
                    double grow = (h * aspect - w) / 2d;
                    x0 -= grow;
                    x1 += grow;
                }
                else
                {
                    double grow = (w / aspect - h) / 2d;
                    y0 -= grow;
                    y1 += grow;
                }
            }
            this.minX = x0;
            this.minY = y0;
            this.maxX = x1;
            this.maxY = y1;
        }

        public double GetMinX() => this.minX;

        public double GetMinY() => this.minY;

        public double GetMaxX() => this.maxX;

        public double GetMaxY() => this.maxY;

        /// <summary>
        /// The bolts of an array of the kind (its number: see ArrayKind), with its counts, distances and pitch-circle
        /// diameter; the first bolt at the origin (circular: the centre at the origin, the first bolt on the X axis).
        /// </summary>
        public static List<PointF> Positions(int kind, int countH, int countV, int countC, IEnumerable<double> distancesH, IEnumerable<double> distancesV, double diameter)
        {
            var result = new List<PointF>();
            double[] dh = distancesH.ToArray();
            double[] dv = distancesV.ToArray();
            switch ((ArrayKind.ArrayKindCode)kind)
            {
                case ArrayKind.ArrayKindCode.Circular:
                    for (int i = 0; i < countC; i++)
                    {
                        double angle = 2d * Math.PI * i / Math.Max(1, countC);
                        result.Add(new PointF((float)(diameter / 2d * Math.Cos(angle)), (float)(diameter / 2d * Math.Sin(angle))));
                    }
                    return result;
                case ArrayKind.ArrayKindCode.SingleRow:
                    countV = 1;
                    break;
                case ArrayKind.ArrayKindCode.SingleColumn:
                    countH = 1;
                    break;
            }
            double y = 0d;
            for (int row = 0; row < countV; row++)
            {
                double x = kind == (int)ArrayKind.ArrayKindCode.Staggered && row % 2 == 1 && dh.Length > 0 ? dh[0] / 2d : 0d;
                for (int column = 0; column < countH; column++)
                {
                    result.Add(new PointF((float)x, (float)y));
                    x += At(dh, column);
                }
                y += At(dv, row);
            }
            return result;
        }

        private static double At(double[] distances, int index) => distances.Length == 0 ? 0d : distances[Math.Min(index, distances.Length - 1)];
    }
}

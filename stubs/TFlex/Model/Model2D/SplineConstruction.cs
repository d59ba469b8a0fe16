// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>A construction spline through points, each with its weight.</summary>
    public class SplineConstruction : Construction
    {
        private readonly List<TFlex.Drawing.Point> points = new List<TFlex.Drawing.Point>();

        private readonly List<double> weights = new List<double>();

        public SplineConstruction(Document document) : base(document)
        {
        }

        public void AddPoint(TFlex.Drawing.Point point, double weight)
        {
            points.Add(point);
            weights.Add(weight);
        }
    }
}

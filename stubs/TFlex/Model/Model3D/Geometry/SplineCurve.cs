// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class SplineCurve : BaseSplineCurve
    {
        /// <summary>The spline through the data's points over the parameter 0 to 1: the points are spaced evenly and joined
        /// by straight pieces.</summary>
        public SplineCurve(SplinewiseData data)
        {
            foreach (SplinewiseData.Positions.Position position in data.Points)
            {
                points.Add(position.Point);
            }
        }

        private readonly List<Point3D> points = new List<Point3D>();

        public override Point3D Eval(double t)
        {
            if (points.Count == 0)
            {
                return null;
            }
            if (points.Count == 1)
            {
                return new Point3D(points[0]);
            }
            double x = Math.Max(0.0, Math.Min(1.0, t)) * (points.Count - 1);
            int i = Math.Min((int)Math.Floor(x), points.Count - 2);
            double f = x - i;
            return new Point3D(points[i].X + (points[i + 1].X - points[i].X) * f, points[i].Y + (points[i + 1].Y - points[i].Y) * f, points[i].Z + (points[i + 1].Z - points[i].Z) * f);
        }

        /// <summary>The spline's data: the points it runs through, first to last, each with its parameter (spaced evenly over 0 to 1).</summary>
        public SplinewiseData Data
        {
            get
            {
                SplinewiseData data = new SplinewiseData();
                for (int i = 0; i < points.Count; i++)
                    data.Points.Add(new SplinewiseData.Positions.Position(points[i], points.Count > 1 ? (double)i / (points.Count - 1) : 0.0));
                return data;
            }
        }
    }
}

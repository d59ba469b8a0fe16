using System.Collections.Generic;
using System.Linq;
using Geometry;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace App.Settings
{
    /// <summary>
    /// The grating's outline, a closed polygon in the plane of the picked points (in document units):
    /// DrawOutline(document, page, relative) draws it on the page of the grating document as one closed
    /// polyline, from its own first point when relative.
    /// </summary>
    internal class ContourResult
    {
        private readonly List<Point2D> points;

        public ContourResult(List<Point2D> points)
        {
            this.points = points;
        }

        public Outline DrawOutline(Document document, Page page, bool relative)
        {
            double x0 = relative ? points[0].X : 0, y0 = relative ? points[0].Y : 0;
            var ring = points.Append(points[0]).Select(point => new TFlex.Drawing.Point(point.X - x0, point.Y - y0));
            return new PolylineOutline(document, new PolylineGeometry(ring)) { Page = page };
        }
    }
}

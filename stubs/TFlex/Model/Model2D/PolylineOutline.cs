// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>An outline along the points of a polyline geometry.</summary>
    public class PolylineOutline : Outline
    {
        public PolylineOutline(Document document, PolylineGeometry geometry) : base(document)
        {
            Geometry = geometry;
        }

        public override IList<TFlex.Drawing.Point> GetPoints()
        {
            var geometry = (PolylineGeometry)Geometry;
            var points = new List<TFlex.Drawing.Point>();
            for (int i = 0; i < geometry.Count; i++)
            {
                points.Add(new TFlex.Drawing.Point(geometry.GetX(i), geometry.GetY(i)));
            }
            return points;
        }
    }
}

using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// The points of a handrail over a path's segment (049's HandrailOperation):
    /// the segment's points raised by the height, the plumb line turned about the segment's run by the rotation (90
    /// degrees: straight up). Where a neighbouring segment meets it, the end is raised by the mean of both segments' upward.
    /// </summary>
    public static class SegmentBuilder
    {
        public static List<BasePoint3D> CalculatePoints(BaseEdge current, BaseEdge previous, BaseEdge next, int index, int previousIndex, int nextIndex, double rotation, double previousRotation, double nextRotation, double height, Document document)
        {
            if (current == null)
                return null;
            double scale = new UnitConverter(document).Scale;
            IList<Point3D> points = current.GetPolyline();
            if (points.Count < 2)
                return null;
            Direction up = Up(points[0], points[points.Count - 1], rotation);
            Direction startUp = previous != null && previous.GetPolyline().Count > 1 ? (up + Up(previous.GetPolyline()[0], previous.GetPolyline()[previous.GetPolyline().Count - 1], previousRotation)).NormalizedVector() : up;
            Direction endUp = next != null && next.GetPolyline().Count > 1 ? (up + Up(next.GetPolyline()[0], next.GetPolyline()[next.GetPolyline().Count - 1], nextRotation)).NormalizedVector() : up;
            var result = new List<BasePoint3D>();
            for (int i = 0; i < points.Count; i++)
            {
                Direction lift = i == 0 ? startUp : i == points.Count - 1 ? endUp : up;
                result.Add(points[i] + lift * (height * scale));
            }
            return result;
        }

        /// <summary>Global up turned about the run from start to end by (90 - rotation) degrees (Rodrigues' formula).</summary>
        private static Direction Up(BasePoint3D start, BasePoint3D end, double rotation)
        {
            Direction axis = (end - start).NormalizedVector();
            Direction up = new Direction(0, 0, 1);
            double angle = (90 - rotation) * Math.PI / 180.0, cos = Math.Cos(angle), sin = Math.Sin(angle);
            return (up * cos + axis.CrossProduct(up) * sin + axis * (axis.DotProduct(up) * (1 - cos))).NormalizedVector();
        }
    }
}

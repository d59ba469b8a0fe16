using System;
using System.Collections.Generic;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace MetalImport
{
    /// <summary>
    /// The outer contour of a sheet: its pieces in order. Fill draws them on a page as one chain, a piece sharing its start
    /// node with the previous piece's end when the two points lie within the accuracy.
    /// </summary>
    internal class AreaItemSurface
    {
        private readonly List<AreaItem> items = new List<AreaItem>();
        private double accuracy;

        public void AddAreaItem(AreaItem item)
        {
            items.Add(item);
        }

        public void SetAccuracy(double value)
        {
            accuracy = value;
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// The last piece closes on the first piece's start node when its end lies within fillAccuracy of it.
        /// </summary>
        public IEnumerable<Outline> Fill(Document document, Page page, double fillAccuracy)
        {
            var outlines = new List<Outline>();
            Node first = null;
            Node previousEnd = null;
            Point previousPoint = default(Point);
            for (int i = 0; i < items.Count; i++)
            {
                AreaItem item = items[i];
                Node start = previousEnd != null && IsNear(previousPoint, item.StartPoint, accuracy)
                    ? previousEnd
                    : new FreeNode(document, item.StartPoint.X, item.StartPoint.Y);
                if (first == null)
                {
                    first = start;
                }
                Node end = i == items.Count - 1 && IsNear(item.EndPoint, items[0].StartPoint, fillAccuracy)
                    ? first
                    : new FreeNode(document, item.EndPoint.X, item.EndPoint.Y);
                Outline outline = item.CreateOutline(document, start, end);
                outline.Page = page;
                outline.Regenerate(false);
                outlines.Add(outline);
                previousEnd = end;
                previousPoint = item.EndPoint;
            }
            return outlines;
        }

        private static bool IsNear(Point first, Point second, double tolerance) =>
            Math.Abs(first.X - second.X) <= tolerance && Math.Abs(first.Y - second.Y) <= tolerance;
    }
}

namespace Shapes
{
    using System;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model2D;
    using TFlex.Model;
    using Geometry2;
    /// <summary>
    /// zur Beschreibung von Linien
    /// </summary>
    [Obsolete("muss neu strukturiert werden")]
    public class LineSegment : OutlineBase
    {
        /// <summary>
        /// Typ: bsp. Linie
        /// </summary>
        private int type;

        /// <summary>
        /// startpunkt der Linie
        /// </summary>
        private TFlex.Drawing.Point startPoint;

        /// <summary>
        /// Endpunkt der Linie
        /// </summary>
        private TFlex.Drawing.Point endPoint;

        /// <summary>
        /// Typ des Bogens
        /// </summary>
        public override int Segments() => type;

        public override void Index(int value)
        {
            type = value;
        }

        /// <summary>
        /// startpunkt der Linie
        /// </summary>
        public override TFlex.Drawing.Point StartPoint() => startPoint;

        public override void StartPoint(TFlex.Drawing.Point value)
        {
            startPoint = value;
        }

        /// <summary>
        /// Endpunkt der Linie
        /// </summary>
        public override TFlex.Drawing.Point EndPoint() => endPoint;

        public override void EndPoint(TFlex.Drawing.Point value)
        {
            endPoint = value;
        }

        /// <summary>
        /// liefert die Distanz zwischen
        /// 2 Punkte
        /// </summary>
        /// <returns>Distanz zwischen zwei
        /// Punkten</returns>
        public override double ArcLength() => global::GeometryTools.GeometryMath.DistanceTo(startPoint, endPoint);

        public override Outline CreateOutline(Document document, Page page, Node previousNode, out Node lastNode, out Node firstNode, Node closingNode = null)
        {
            // As in the arc segment, the passed-in nodes are swapped when the segment is reversed,
            // so shared nodes keep the chain joined.
            var first = previousNode;
            var second = closingNode;
            if (this.IsReversed())
            {
                first = closingNode;
                second = previousNode;
            }

            if (first == null)
            {
                first = new FreeNode(document, this.StartPoint().X, this.StartPoint().Y) { Page = page };
                first.Regenerate(false);
            }

            if (second == null)
            {
                second = new FreeNode(document, this.EndPoint().X, this.EndPoint().Y) { Page = page };
                second.Regenerate(false);
            }

            var outline = new ConstructionOutline(document, first, second) { Page = page };
            outline.Regenerate(false);
            // The next segment attaches to lastNode, which is the first node when reversed.
            lastNode = this.IsReversed() ? first : second;
            firstNode = this.IsReversed() ? second : first;
            return outline;
        }

        /// <summary>
        /// erstellt einen Bogen aus
        /// einer Linear-Geometrie
        /// </summary>
        /// <param name="line">
        /// Linear-Geometrie
        /// </param>
        /// <returns>Bogen</returns>
        public static LineSegment FromLineGeometry(LineGeometry line)
        {
            var now_ = new LineSegment();
            now_.StartPoint(new TFlex.Drawing.Point(line.X1, line.Y1));
            now_.EndPoint(new TFlex.Drawing.Point(line.X2, line.Y2));
            return now_;
        }

        public LineSegment()
        {
        }

        public LineSegment(TFlex.Drawing.Point start, TFlex.Drawing.Point end)
        {
            this.startPoint = start;
            this.endPoint = end;
        }

        /// <summary>
        /// konvertiert das übergebene Objekt
        /// zu dieser Klasse
        /// </summary>
        /// <param name="polyline">vom Typ PolylineGeometry</param>
        /// <returns>konvertiertes Objekt</returns>
        public static LineSegment[] FromPolylineGeometry(TFlex.Model.Model2D.PolylineGeometry polyline)
        {
            var segments = new System.Collections.Generic.List<LineSegment>();
            // Exact float comparison: a polyline closes only when first and last vertex match bit
            // for bit.
            var closed = polyline.GetX(0) == polyline.GetX(polyline.Count - 1) && polyline.GetY(0) == polyline.GetY(polyline.Count - 1);
            for (var current = 0; current <= polyline.Count - 1; current++)
            {
                var next = current + 1;
                // On the last vertex no segment is added: a closed polyline already ends on vertex 0,
                // and an open one gives n-1 segments for n points.
                if (current == polyline.Count - 1 & closed)
                    next = -1;
                else if (current == polyline.Count - 1)
                    next = -1;
                if (next == -1)
                    continue;
                segments.Add(new LineSegment() { startPoint = new TFlex.Drawing.Point(polyline.GetX(current), polyline.GetY(current)), endPoint = new TFlex.Drawing.Point(polyline.GetX(next), polyline.GetY(next)) });
            }

            return segments.ToArray();
        }
    }
}

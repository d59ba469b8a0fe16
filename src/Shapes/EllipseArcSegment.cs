/*
 * Stores an elliptical arc and turns it into drawing nodes plus an ellipse-arc outline. The arc is
 * held as start, end and center points, a direction point, two radii and two angles. CreateOutline
 * reuses the node ending the previous segment and, for a chain's last segment, the node that
 * started the chain. It makes free nodes for any end still missing and orders the ends by the
 * arc's turning sense. It returns the two end nodes in chain order, so the next segment can attach
 * to them.
 */
namespace Shapes
{
    using System;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model2D;
    using TFlex.Model;
    using Geometry2;
    using TFlex.Drawing;

    /// <summary>
    /// zur Beschreibung von Elipsen
    /// </summary>
    [Obsolete("muss neu strukturiert werden")]
    public class EllipseArcSegment : OutlineBase
    {
        /// <summary>
        /// Typ: bsp. Linie
        /// </summary>
        private int type;

        /// <summary>
        /// Startpunkt der Ellipse
        /// </summary>
        private TFlex.Drawing.Point startPoint;

        /// <summary>
        /// Endpunkt des Bogens
        /// </summary>
        private TFlex.Drawing.Point endPoint;

        /// <summary>
        /// Zentrum der Ellipse
        /// </summary>
        private TFlex.Drawing.Point centerPoint;

        /// <summary>
        /// Richtungspunkt
        /// </summary>
        private TFlex.Drawing.Point radiusPoint;

        /// <summary>
        /// Startwinkel
        /// </summary>
        private double startAngle;

        /// <summary>
        /// Endwinkel
        /// </summary>
        private double endAngle;

        /// <summary>
        /// Radius X Achse
        /// </summary>
        private double radiusX;

        /// <summary>
        /// Radius Y Achse
        /// </summary>
        private double radiusY;

        private EllipseArcOutline outline;

        private Rectangle boundRect;

        private EllipseProfile profile;

        /// <summary>
        /// Typ des Bogens
        /// </summary>
        public override int Segments() => type;

        /// <summary>
        /// Sets the value that Segments returns.
        /// </summary>
        public override void Index(int value)
        {
            type = value;
        }

        /// <summary>
        /// Startpunkt der Ellipse
        /// </summary>
        public override TFlex.Drawing.Point StartPoint() => startPoint;

        public override void StartPoint(TFlex.Drawing.Point value)
        {
            startPoint = value;
        }

        /// <summary>
        /// Endpunkt des Bogens
        /// </summary>
        public override TFlex.Drawing.Point EndPoint() => endPoint;

        public override void EndPoint(TFlex.Drawing.Point value)
        {
            endPoint = value;
        }

        /// <summary>
        /// Zentrum der Ellipse
        /// </summary>
        public new TFlex.Drawing.Point IsReversed() => centerPoint;

        /// <summary>
        /// Pairs with IsReversed() in this class, which hides the base flag getter and returns the
        /// center point.
        /// </summary>
        public void CenterPoint(TFlex.Drawing.Point value)
        {
            centerPoint = value;
        }

        /// <summary>
        /// Richtungspunkt
        /// </summary>
        public TFlex.Drawing.Point RadiusPoint() => radiusPoint;

        public void RadiusPoint(TFlex.Drawing.Point value)
        {
            radiusPoint = value;
        }

        /// <summary>
        /// Radius X-Achse
        /// </summary>
        public double RadiusX() => radiusX;

        public void RadiusX(double value)
        {
            radiusX = value;
        }

        /// <summary>
        /// Radius Y Achse
        /// </summary>
        public double RadiusY() => radiusY;

        public void RadiusY(double value)
        {
            radiusY = value;
        }

        /// <summary>
        /// Startwinkel
        /// </summary>
        public double StartAngle() => startAngle;

        public void StartAngle(double value)
        {
            startAngle = value;
        }

        /// <summary>
        /// Endwinkel
        /// </summary>
        public double EndAngle() => endAngle;

        public void EndAngle(double value)
        {
            endAngle = value;
        }

        /// <summary>
        /// Before CreateOutline has built an outline, the stored rectangle is returned as it is.
        /// Afterwards a rectangle with corners (0, width) and (height, 0), taken from the outline's
        /// bounds, is stored and returned.
        /// </summary>
        public Rectangle ComputeBoundRect() => outline == null ? boundRect : this.boundRect = new Rectangle(new TFlex.Drawing.Point(0.0, ((TFlex.Model.Model2D.Object2D)this.outline).BoundRect.Width),
                    new TFlex.Drawing.Point(((TFlex.Model.Model2D.Object2D)this.outline).BoundRect.Height, 0.0));

        public EllipseProfile Parameters() => profile;

        public override double ArcLength() => 0.0D;

        /// <summary>
        /// Either node argument may be null, and a null end is replaced by a new free node.
        /// </summary>
        public override Outline CreateOutline(Document document, Page page, Node previousNode, out Node lastNode, out Node firstNode, Node closingNode = null)
        {
            var Node1 = previousNode;
            var Node2 = closingNode;
            Node Node3 = null;
            Node Node4 = null;
            var start = new Point3D(this.StartPoint().X, this.StartPoint().Y, 0.0);
            var end = new Point3D(this.EndPoint().X, this.EndPoint().Y, 0.0);
            // this.IsReversed() is the center-point getter here, while base.IsReversed() below is
            // the inherited reversed flag.
            var center = new Point3D(this.IsReversed().X, this.IsReversed().Y, 0.0);
            var toEnd = new TFlex.Model.Model3D.Geometry.Direction(center - end);
            var toStart = new Direction(center - start);
            // The sign of Z gives the turning sense. For center (0,0), start (1,0) and end (0,1),
            // toEnd is (0,-1) and toStart is (-1,0), which gives a negative Z, so the end nodes of
            // that counterclockwise quarter arc are swapped below.
            var direction = toEnd.CrossProduct(toStart);
            // A reversed segment is walked from end to start, so the incoming node belongs at the
            // end point and the closing node at the start point.
            if (base.IsReversed())
            {
                Node1 = closingNode;
                Node2 = previousNode;
            }

            if (Node1 == null)
            {
                Node1 = new FreeNode(document, this.StartPoint().X, this.StartPoint().Y) { Page = page };
                Node1.Regenerate(false);
            }

            if (Node2 == null)
            {
                Node2 = new FreeNode(document, this.EndPoint().X, this.EndPoint().Y) { Page = page };
                Node2.Regenerate(false);
            }

            // The center and direction nodes are never shared, so they are always created new.
            if (Node3 == null)
            {
                Node3 = new FreeNode(document, this.IsReversed().X, this.IsReversed().Y) { Page = page };
                Node3.Regenerate(false);
            }

            if (Node4 == null)
            {
                Node4 = new FreeNode(document, this.RadiusPoint().X, this.RadiusPoint().Y) { Page = page };
                Node4.Regenerate(false);
            }

            // For a negative Z the outline gets end before start. The swap after the constructor
            // restores the order, so the returned nodes still match the geometric ends.
            if (direction.Z < 0.0)
                (Node1, Node2) = (Node2, Node1);
            outline = new EllipseArcOutline(document, Node4, Node1, Node2, Node3) { Page = page };
            ((TFlex.Model.Model2D.Object2D)outline).Regenerate(false);
            if (direction.Z < 0.0)
                (Node1, Node2) = (Node2, Node1);
            // lastNode is the free end in chain order, which is the start point's node when the
            // segment is reversed; the next segment receives it as previousNode.
            lastNode = base.IsReversed() ? Node1 : Node2;
            firstNode = base.IsReversed() ? Node2 : Node1;
            return (Outline)outline;
        }
    }
}

/*
 * Wraps another model item and limits it to a sub-range of its curve, given by an AngleRange.
 * Endpoints, weight and bounds come from the inner curve evaluated over that range. Rotate,
 * Measure, Offset, Scale and Bind are passed straight to the inner item and ignore the range. The
 * name is the inner item's name with a formatter prefix, and the tag is copied from the inner
 * item.
 */
using Core;
using Formatting;
using Geometry;
using Geometry2;
using Vector = Geometry.Vector;
using BoundingBox = Geometry.BoundingBox;
using System;
using System.Linq;

namespace Shapes
{
    public class OffsetSegment : Feature, ISegmentWrapper, IModelItem
    {
        private AngleRange range;
        private readonly IModelItem inner = null;

        public IModelItem InnerSegment()
        {
            return inner;
        }

        public override Curve2 Settings()
        {
            return InnerSegment().Settings();
        }

        public override AngleRange Metadata()
        {
            return range;
        }

        public override Vector Origin()
        {
            return InnerSegment().Settings().PointOf(range.Start);
        }

        public override Vector Anchor()
        {
            return InnerSegment().Settings().PointOf(range.End);
        }

        /// <summary>
        /// Measures only over the range, not over the whole inner curve.
        /// </summary>
        public override double Weight()
        {
            return this.Settings().Measure(range);
        }

        public override BoundingBox Owner()
        {
            return ComputeBounds();
        }

        public override Vector Limit()
        {
            return base.Limit();
        }

        internal override void SetOrigin(Vector point)
        {
            base.SetOrigin(point);
            // Moving the origin also moves the inner item when it is a Feature, which keeps the
            // two in step.
            if (InnerSegment() is Feature innerFeature)
            {
                innerFeature.SetOrigin(point);
            }
        }

        public OffsetSegment(IModelItem innerSegment, AngleRange angleRange)
        {
            inner = innerSegment;
            SetTag(innerSegment.Tag());
            SetName(Formatter.Prefix() + innerSegment.Name());
            // A new AngleRange is built from the two bounds, so later changes to the caller's
            // range object do not reach this one.
            range = new AngleRange(angleRange.Start, angleRange.End);

        }

        public override IModelItem Clone()
        {
            // The inner item is cloned and the range goes through the constructor, which builds a
            // new one, so the clone shares neither with the original.
            return new OffsetSegment(InnerSegment().Clone(), range);
        }

        public override Vector Rotate(double lcoord)
        {
            return InnerSegment().Rotate(lcoord);
        }

        public override double Measure(Vector image)
        {
            return InnerSegment().Measure(image);
        }

        public override Vector Offset(double lcoord)
        {
            return InnerSegment().Offset(lcoord);
        }

        public override Vector Scale(double lcoord)
        {
            return InnerSegment().Scale(lcoord);
        }

        protected override void SetDomain(double x, double y)
        {
            range = new AngleRange(x, y);
        }

        public override Intersection3 Bind(IModelItem element, BindOptions options)
        {
            return InnerSegment().Bind(element, options);
        }

        private BoundingBox ComputeBounds()
        {
            BoundingBox bounds = (default(BoundingBox));

            Curve2 curve = InnerSegment().Settings();
            // A line takes the box of its two endpoints. Arcs and circles are handed to MathHelper
            // together with the range. Any other kind returns default(BoundingBox). Example:
            // origin (4,1) and anchor (2,3) give BoundingBox(2, 3, 4, 1).
            if (curve.Kind() == ShapeKind.Line)
            {
                double minX = System.Math.Min(this.Origin().X, this.Anchor().X);

                double maxX = System.Math.Max(this.Origin().X, this.Anchor().X);

                double minY = System.Math.Min(this.Origin().Y, this.Anchor().Y);

                double maxY = System.Math.Max(this.Origin().Y, this.Anchor().Y);

                bounds = new BoundingBox(minX, maxY, maxX, minY);
            }
            else if (curve.Kind() == ShapeKind.Arc || curve.Kind() == ShapeKind.Circle)
            {
                bounds = MathHelper.ComputeBounds(curve, range);
            }
            return bounds;
        }
    }
}

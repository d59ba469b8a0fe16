/*
 * Wraps one boundary loop of a model body as a ContourSegment, turning its edges into sampled 3D
 * points, 2D points on a projection plane, curve sets and a single-contour region. Sampling goes
 * through CollectPoints, which walks the loop's edges in order, and UpdateSize, MapToPoints,
 * GetBounds and the GetPoints members all build on it. The constructor does not set the Plane
 * projector, so a caller must assign it before UpdateSize, MapToPoints, GetBounds or ToBody is
 * used. The curve-set members read the loop's edges directly and do no sampling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Localization2;
using D;
using a;
using c;
using b;
using Geometry;
using C;

namespace App.Geometry.Contracts
{
    /// <summary>
    /// ProfileSheet.BuildProfiles creates one of these for each classified loop of a profile body.
    /// </summary>
    class LoopSheet : ContourSegment
    {
        public double Scale { get => scale; set => scale = value; }
        public Geometry2.PlaneProjector Plane { get => plane; set => plane = value; }

        /// <summary>
        /// The wrapped loop, shared by reference with every clone. BuildCurveLoops and
        /// BuildEdgeLoops return an empty array when it is null, but CollectPoints and every method
        /// built on it need it to be non-null.
        /// </summary>
        private BaseLoop loop;
        /// <summary>
        /// The public constructor sets this to 1, and ProfileSheet then sets it to the document
        /// unit scale. Within this class only Clone reads it.
        /// </summary>
        private double scale;
        private Geometry2.PlaneProjector plane;
        public double Width { get => width; private set => width = value; }

        private double width;
        public double Height { get => height; private set => height = value; }

        private double height;
        public uint OwnerId { get => ownerId; private set => ownerId = value; }

        private uint ownerId;
        /// <summary>
        /// Each read returns a new empty array, so a LoopSheet never reports child profiles.
        /// </summary>
        public ContourSegment[] InnerProfiles => new List<ContourSegment>().ToArray();

        public ContourSegment[] OuterProfiles => new List<ContourSegment>().ToArray();

        public int Order { get => order; set => order = value; }

        private int order;

        /// <summary>
        /// Both properties are recomputed on every read and give the same content: one CurveSet
        /// holding every edge's curve and interval in loop order, or an empty array when there is
        /// no loop.
        /// </summary>
        public global::Core.CurveSet[] CurveLoops => BuildCurveLoops();

        public global::Core.CurveSet[] EdgeLoops => BuildEdgeLoops();

        public Guid Identifier { get => identifier; private set => identifier = value; }

        private Guid identifier;

        public string Label { get => label; private set => label = value; }

        private string label;

        /// <summary>
        /// Appends the sampler's points edge by edge in the loop's edge order, so the result
        /// follows the loop around. The sampler alone decides how many points there are.
        /// </summary>
        private Point3D[] CollectPoints(GeometryTools.CurveSampler options)
        {
            List<Point3D> _ = new List<Point3D>();

            foreach (BaseEdge be in loop.Edges) _.AddRange(options.SampleEdge(be));

            return _.ToArray();
        }

        /// <summary>
        /// Projects the samples onto Plane and sizes a box centred on the plane origin rather than
        /// a tight box. Each extent is twice the larger absolute coordinate, rounded to 5 decimals.
        /// </summary>
        public void UpdateSize(GeometryTools.CurveSampler options)
        {
            global::Geometry.Point2D[] _ = MapToPoints(options);

            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;

            for (int i = 0; i < _.Length; i++)
            {
                Point _a = (Point)_[i];

                if (maxX < _a.X) maxX = _a.X;
                if (minX > _a.X) minX = _a.X;

                if (maxY < _a.Y) maxY = _a.Y;
                if (minY > _a.Y) minY = _a.Y;
            }

            // Example: X values from -3 to 5 give max(|5|, |-3|) * 2 = 10, although the tight
            // width is 8. With no points the sentinel values stay in place and both sizes come out
            // as infinity.
            Width = Math.Round(Math.Max(Math.Abs(maxX), Math.Abs(minX)) * 2, 5);
            Height = Math.Round(Math.Max(Math.Abs(maxY), Math.Abs(minY)) * 2, 5);
        }

        /// <summary>
        /// Needs Plane to be assigned. Each 3D sample is projected into the plane's 2D coordinates,
        /// keeping sampling order.
        /// </summary>
        public global::Geometry.Point2D[] MapToPoints(GeometryTools.CurveSampler options)
        {
            List<global::Geometry.Point2D> _ = new List<global::Geometry.Point2D>();

            Array.ForEach(CollectPoints(options), p =>
            {
                global::Geometry.Point2D point = Plane.ToPlanePoint(p);

                _.Add(point);
            });

            return _.ToArray();
        }

        public Point3D[] GetEdgePoints(GeometryTools.CurveSampler options) => CollectPoints(options);

        /// <summary>
        /// Explicit interface implementation, so ContourSegment callers get the same samples as
        /// GetEdgePoints.
        /// </summary>
        Point3D[] ContourSegment.GetPoints(GeometryTools.CurveSampler options) => GetEdgePoints(options);

        private global::Core.CurveSet[] BuildCurveLoops()
        {
            List<global::Core.CurveSet> _ = new List<global::Core.CurveSet>();

            List<global::Core.CurveRange> m = new List<global::Core.CurveRange>();
            if (loop != null)
            {
                foreach (BaseEdge be in loop.Edges)
                {
                    BaseCurve ca = be.Curve;
                    BaseInterval iv = be.Interval;

                    m.Add(new global::Core.CurveRange { Curve = ca, Interval = iv });
                }
                // All edges go into one CurveSet, so the returned array has at most one element.
                _.Add(new global::Core.CurveSet(m.ToArray()));
            }

            return _.ToArray();
        }

        /// <summary>
        /// Measures the points in a frame turned about the plane normal. The plane's X axis is
        /// rotated by offset around the normal, a plane with the same origin and normal takes that
        /// as its X direction, and the tight min/max of the projected points is returned.
        /// </summary>
        public Rectangle GetBounds(double offset, GeometryTools.CurveSampler options)
        {
            global::Core.AxisRotationMatrix _v = new global::Core.AxisRotationMatrix((Geometry2.Vector)((Plane)Plane).Normal, offset);
            Geometry2.Vector dir = (Geometry2.Vector)((Plane)Plane).XAxis * (Geometry2.Matrix)_v;

            Geometry2.PlaneProjector _pl = new Geometry2.PlaneProjector(new Plane(((Plane)Plane).Origin, ((Plane)Plane).Normal, (Direction)dir));

            List<Point> _pl2dpnts = new List<Point>();

            Array.ForEach(CollectPoints(options), p =>
            {
                Point point = (Point)_pl.ToPlanePoint(p);

                _pl2dpnts.Add(point);
            });

            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;

            foreach (Point _a in _pl2dpnts)
            {
                if (maxX < _a.X) maxX = _a.X;
                if (minX > _a.X) minX = _a.X;

                if (maxY < _a.Y) maxY = _a.Y;
                if (minY > _a.Y) minY = _a.Y;
            }

            // Unlike UpdateSize, this box is tight: X values from -3 to 5 give minX -3 and maxX 5.
            // The corners are passed as (minX, minY, maxX, maxY).
            return new Rectangle(minX, minY, maxX, maxY);
        }

        private global::Core.CurveSet[] BuildEdgeLoops()
        {
            List<global::Core.CurveSet> _ = new List<global::Core.CurveSet>();

            List<global::Core.CurveRange> m = new List<global::Core.CurveRange>();
            if (loop != null)
            {
                foreach (BaseEdge be in loop.Edges)
                {
                    BaseInterval iv = be.Interval;

                    m.Add(new global::Core.CurveRange { Curve = be.Curve, Interval = iv });
                }
                _.Add(new global::Core.CurveSet(m.ToArray()));
            }

            return _.ToArray();
        }

        /// <summary>
        /// Turns the loop into a region with one contour built as an outer loop. Each edge curve is
        /// converted into the plane's 2D coordinates with factor 1.0, so Scale has no effect here,
        /// and segments are added in edge order.
        /// </summary>
        public global::Contours.IRegion ToBody()
        {
            global::Core.CurveSet[] _d = BuildEdgeLoops();
            global::Contours.ILoopBuilder _c = global::Contours.ContourConverter.CreateLoopBuilder(LoopType.Outer);

            foreach (global::Core.CurveSet ck in _d)
                foreach (global::Core.CurveRange ci in ck.Curves)
                {
                    global::Geometry.Curve2D _bv = Plane.ConvertToGeometry(ci, 1.0);

                    _c.AddSegment(_bv);
                }

            global::Contours.IContour face = _c.BuildContour(true, null);

            return global::Contours.ContourConverter.CreateRegion(new global::Contours.IContour[] { face });
        }

        /// <summary>
        /// Shallow copy. The clone shares the loop and the Plane projector instance and keeps the
        /// same Identifier instead of drawing a new one.
        /// </summary>
        public ContourSegment Clone() => new LoopSheet()
        {
            Order = Order,
            Scale = Scale,
            OwnerId = OwnerId,
            Width = Width,
            Height = Height,
            loop = loop,
            Identifier = Identifier,
            Plane = Plane,
            Label = Label,
        };

        /// <summary>
        /// Each new sheet gets a fresh Identifier and Scale 1. Plane stays null until the caller
        /// assigns it.
        /// </summary>
        public LoopSheet(BaseLoop bl)
        {
            Identifier = Guid.NewGuid();
            // A ModelLoop supplies its name here and its owner below. Any other loop type gets the
            // default label from ResourceStrings and OwnerId 0.
            Label = bl is ModelLoop named ? named.Name : ResourceStrings.LoopDefaultName();
            Scale = 1;

            this.loop = bl;

            if (bl is ModelLoop owned)
                OwnerId = (uint)owned.Owner.ObjectId;
            else OwnerId = 0;
        }

        /// <summary>
        /// Only Clone uses this constructor, and its object initializer then sets every field.
        /// </summary>
        private LoopSheet() { }
    }
}

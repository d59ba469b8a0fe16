/*
 * Represents a polyline edge as a spline through its vertices, with the fixed domain [0,1],
 * exposed through Curve2D. Both constructors copy the vertices into a TFlex.Drawing.Polyline,
 * build SplineData from it and cache the endpoints and length. Document building goes to the
 * spline, and sampling goes to the sampler passed in. Move shifts the spline and refreshes the
 * cached endpoints, while Bounds is recomputed by sampling on each read.
 */
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;
using Geometry;
using GeometryTools;

namespace Core
{
    class PolylineEdge : Curve2D
    {
        private CurveGeometry v_Main;
        public CurveGeometry Curve
        {
            get
            {
                return v_Main;
            }
        }

        private Point2D v_Start;
        public Point2D Start
        {
            get
            {
                return v_Start;
            }
        }

        private Point2D v_End;
        public Point2D End
        {
            get
            {
                return v_End;
            }
        }

        private double v_Length;
        public double Length
        {
            get
            {
                return v_Length;
            }
        }

        private BaseInterval v_Param;
        public BaseInterval Interval
        {
            get
            {
                return v_Param;
            }
        }

        /// <summary>
        /// Not cached: every read goes through RectCount and samples the spline again.
        /// </summary>
        public TFlex.Drawing.Rectangle Bounds
        {
            get
            {
                return RectCount();
            }
        }

        /// <summary>
        /// Builds a spline through the given points in order, parameterized over [0,1], so start is
        /// the first point and end the last. Endpoints and length are computed here.
        /// </summary>
        public PolylineEdge(Point2D[] point)
        {
            TFlex.Drawing.Polyline polyline = new TFlex.Drawing.Polyline();
            for (int i = 0; i < point.Length; i++)
            {
                Point2D p = point[i];
                polyline.Add(p.X, p.Y);
            }
            SplineData spline = new SplineData(polyline);
            v_Main = spline;
            v_Start = v_Main.PointAt(0);
            v_End = v_Main.PointAt(1);
            v_Length = v_Main.Measure(new Interval(0, 1));
            v_Param = new Interval(0, 1);
        }

        /// <summary>
        /// Reads the vertices by index in order and builds the same kind of spline as the array
        /// constructor.
        /// </summary>
        public PolylineEdge(PolylineGeometry pg)
        {
            TFlex.Drawing.Polyline polyline = new TFlex.Drawing.Polyline();
            for (int i = 0; i < pg.Count; i++)
            {
                polyline.Add(pg.GetX(i), pg.GetY(i));
            }
            SplineData spline =  new SplineData(polyline);
            v_Main = spline;
            v_Start = v_Main.PointAt(0);
            v_End = v_Main.PointAt(1);
            v_Length = v_Main.Measure(new Interval(0, 1));
            v_Param = new Interval(0, 1);
        }

        /// <summary>
        /// Leaves every field unset; Clone uses it and fills each field itself.
        /// </summary>
        private PolylineEdge()
        {
        }

        /// <summary>
        /// Sets a default sampler to spline step mode with a step of 0.01, then asks it for this
        /// edge's bounds.
        /// </summary>
        private TFlex.Drawing.Rectangle RectCount()
        {
            CurveSampler props = CurveSampler.CreateDefault();
            props.SetSplineStepMode(SplineSettings.Default);
            props.SetSplineStep(0.01);
            return props.GetBounds(this);
        }

        public Construction BuildConstruction(Document document, Page page = null)
        {
            return v_Main.BuildConstruction(document, page);
        }

        /// <summary>
        /// Passes the stored [0,1] interval, so the outline covers the whole spline.
        /// </summary>
        public Outline BuildOutline(Document document, Page page = null)
        {
            return v_Main.BuildOutline(this.Interval, document, page);
        }

        /// <summary>
        /// The sampler passed in does the work on this edge, so its settings decide how dense the
        /// points are.
        /// </summary>
        public Point2D[] Sample(CurveSampler props)
        {
            return props.SampleSketchCurve(this);
        }

        /// <summary>
        /// Shifts the spline and takes the endpoints again from it.
        /// </summary>
        public void Move(double deltaX, double deltaY)
        {
            v_Main.SetRange(deltaX, deltaY);
            v_Start = v_Main.PointAt(v_Param.Start);
            v_End = v_Main.PointAt(v_Param.End);
        }

        /// <summary>
        /// The spline is duplicated through Copy and the interval is rebuilt from its bounds. The
        /// cached endpoints and length are taken over without recomputing them.
        /// </summary>
        public Curve2D Clone()
        {
            PolylineEdge c = new PolylineEdge();
            c.v_Main = this.v_Main.Copy();
            c.v_Start = this.v_Start;
            c.v_End = this.v_End;
            c.v_Length = this.v_Length;
            c.v_Param = new Interval(this.v_Param.Start, this.v_Param.End);
            return c;
        }

        /// <summary>
        /// Owner exposes the spline, Domain the [0,1] interval, and SetRange moves the edge.
        /// </summary>
        CurveGeometry Curve2D.Owner => Curve;
        BaseInterval Curve2D.Domain => Interval;
        void Curve2D.SetRange(double deltaX, double deltaY) => Move(deltaX, deltaY);
    }
}

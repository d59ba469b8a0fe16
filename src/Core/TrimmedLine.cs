/*
 * Represents a bounded piece of a LineCurve2 as a Curve2D, fixed by a start point, a direction and
 * a parameter interval. The constructor caches the endpoints and length taken from the line at the
 * interval ends. Bounds and samples come from those cached endpoints, and Move refreshes them
 * after shifting the line. Document building is handed to the line with the stored interval.
 */
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;
using Geometry;
using GeometryTools;

namespace Core
{
    class TrimmedLine : Curve2D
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

        public TFlex.Drawing.Rectangle Bounds
        {
            get
            {
                return RectCount();
            }
        }

        /// <summary>
        /// Normalizing keeps only the vector's direction, so its magnitude has no effect on where
        /// the parameters land. The param object is stored as given.
        /// </summary>
        public TrimmedLine(Point2D start, Vector2D vector, BaseInterval param)
        {
            v_Main = new LineCurve2(start, vector.Normalized());

            v_Param = param;
            v_Start = v_Main.PointAt(param.Start);
            v_End = v_Main.PointAt(param.End);
            v_Length = v_Main.Measure(param);
        }

        private TrimmedLine()
        {
        }

        /// <summary>
        /// Builds an axis-aligned box from the two cached endpoints, passed as minX, minY, maxX,
        /// maxY: a start of (3,1) and an end of (0,5) give 0, 1, 3, 5.
        /// </summary>
        private TFlex.Drawing.Rectangle RectCount()
        {
            double minX = (v_Start.X <= v_End.X) ? v_Start.X : v_End.X;
            double minY = (v_Start.Y <= v_End.Y) ? v_Start.Y : v_End.Y;
            double maxX = (v_End.X >= v_Start.X) ? v_End.X : v_Start.X;
            double maxY = (v_End.Y >= v_Start.Y) ? v_End.Y : v_Start.Y;
            return new TFlex.Drawing.Rectangle(minX, minY,
                maxX, maxY);
        }

        public Construction BuildConstruction(Document document, Page page = null)
        {
            return v_Main.BuildConstruction(document, page);
        }

        /// <summary>
        /// The outline spans only the stored interval of the unbounded line.
        /// </summary>
        public Outline BuildOutline(Document document, Page page = null)
        {
            return v_Main.BuildOutline(this.Interval, document, page);
        }

        /// <summary>
        /// A straight segment is fully given by its ends, so the two cached points serve as the
        /// samples.
        /// </summary>
        public Point2D[] Sample(CurveSampler sampler)
        {
            return new Point2D[] { Start, End };
        }

        /// <summary>
        /// Shifts the line and takes the start and end points again from it, so the bounds built
        /// from them move too.
        /// </summary>
        public void Move(double deltaX, double deltaY)
        {
            v_Main.SetRange(deltaX, deltaY);
            v_Start = v_Main.PointAt(v_Param.Start);
            v_End = v_Main.PointAt(v_Param.End);
        }

        /// <summary>
        /// Copies the line through Copy, takes the cached values as they are, and makes a new
        /// Interval with the same bounds.
        /// </summary>
        public Curve2D Clone()
        {
            TrimmedLine newLine = new TrimmedLine();
            newLine.v_Main = this.v_Main.Copy();
            newLine.v_Start = this.Start;
            newLine.v_End = this.End;
            newLine.v_Length = this.Length;
            newLine.v_Param = new Interval(this.Interval.Start, this.Interval.End);
            return newLine;
        }

        CurveGeometry Curve2D.Owner => Curve;
        BaseInterval Curve2D.Domain => Interval;
        void Curve2D.SetRange(double deltaX, double deltaY) => Move(deltaX, deltaY);
    }
}

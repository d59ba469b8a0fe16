/*
 * Abstract rectangular section box laid along a path axis. Subclasses supply the geometry: the
 * context contour, the start-interval axis, the ranges, the frames and the bounding planes. Commit
 * runs InitializeFrames, reads the width and height from Context(), builds eight axes through the
 * section's corners and edge midpoints, and then calls the OnBuild hook. The getters return these
 * cached values, which are zero or null until Commit has run. GetFaces and BuildBoundsBetween turn
 * the four planes from GetPlanes into bounded faces sized from the cached width and height.
 */
using App.Config;
using App.Geometry.Contracts;
using App.Model.Processing;
using Dimensioning;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Fragments
{
    public abstract class BoundingBoxBase : INotchProfile
    {
        private double width;
        private double height;
        private C.Axis2 startFace;
        private C.Axis2 endFace;
        private C.Axis2 innerFace;
        private C.Axis2 outerFace;
        private C.Axis2 leftFace;
        private C.Axis2 rightFace;
        private C.Axis2 topFace;
        private C.Axis2 bottomFace;
        /// <summary>
        /// Set to 1 by the constructor; this class only stores it and exposes it.
        /// </summary>
        private int mode;

        public abstract D.ContourSegment Context();

        public abstract C.Axis2 GetStartInterval();

        public abstract TFlex.Model.Model3D.Geometry.BaseInterval GetEndInterval();

        public abstract IProfileSet GetRadius();

        public abstract TFlex.Model.Model3D.Geometry.BaseInterval GetRange();

        public abstract TFlex.Model.Model3D.Geometry.BasePoint3D GetCenter();

        public abstract CoordinateSystem GetTopEdge();

        public abstract CoordinateSystem GetBottomEdge();

        protected abstract void SetStartFrame(CoordinateSystem frame);

        public abstract CoordinateSystem GetCorner();

        protected abstract void SetEndFrame(CoordinateSystem frame);

        protected abstract void InitializeFrames();

        public abstract void SetRange(TFlex.Model.Model3D.Geometry.BaseInterval range);
        public abstract TFlex.Model.Model3D.Geometry.Plane[] GetPlanes(double offset = 0);

        /// <summary>
        /// Returns the width computed from Context().Width; it is 0 until Commit has run.
        /// </summary>
        public double GetAngle()
        {
            return width;
        }

        public double GetHeight()
        {
            return height;
        }

        public C.Axis2 GetStartFace()
        {
            return startFace;
        }

        public C.Axis2 GetEndFace()
        {
            return endFace;
        }

        public C.Axis2 GetInnerFace()
        {
            return innerFace;
        }

        public C.Axis2 GetOuterFace()
        {
            return outerFace;
        }

        public C.Axis2 GetLeftFace()
        {
            return leftFace;
        }

        public C.Axis2 GetRightFace()
        {
            return rightFace;
        }

        public C.Axis2 GetTopFace()
        {
            return topFace;
        }

        public C.Axis2 GetBottomFace()
        {
            return bottomFace;
        }

        /// <summary>
        /// Takes the midpoint of the end interval as a parameter on the start-interval axis; for
        /// example, an interval from 2 to 8 gives PointAt(5).
        /// </summary>
        public TFlex.Model.Model3D.Geometry.Point3D GetPoint()
        {
            double medium = GetEndInterval().Start + (GetEndInterval().End - GetEndInterval().Start) / 2;
            return GetStartInterval().PointAt(medium);
        }

        public int Mode
        {
            get { return mode; }
        }

        public void SetMode(int value)
        {
            mode = value;
        }

        public BoundingBoxBase()
        {
            // Every box starts in mode 1 until SetMode changes it.
            SetMode(1);
        }

        /// <summary>
        /// The order matters: frames are initialised before sizes are read, sizes are read before
        /// the faces that use them are built, and OnBuild sees the finished state.
        /// </summary>
        public void Commit()
        {
            InitializeFrames();
            CalculateSize();
            CalculateFaces();
            OnBuild();
        }

        /// <summary>
        /// Empty hook; nothing in this class undoes Commit.
        /// </summary>
        public virtual void Rollback()
        {
        }

        /// <summary>
        /// Queries the solver in all eight sign combinations of the bottom-edge axes: the first
        /// four with +X, the next four with -X. It projects each non-null result onto the
        /// start-interval axis. It returns the projection nearest to the axis origin first and the
        /// farthest second. If every result is null, both are null; if only one is non-null, both
        /// are that same point.
        /// </summary>
        public Point3DPair FindExtremePoints(IPointSolver boundaryPlane)
        {
            TFlex.Model.Model3D.Geometry.Direction xDirPos = GetBottomEdge().DirectionX;
            TFlex.Model.Model3D.Geometry.Direction yDirPos = GetBottomEdge().DirectionY;
            TFlex.Model.Model3D.Geometry.Direction zDirPos = GetBottomEdge().DirectionZ;
            TFlex.Model.Model3D.Geometry.Direction xDirNeg = GetBottomEdge().DirectionX * -1;
            TFlex.Model.Model3D.Geometry.Direction yDirNeg = GetBottomEdge().DirectionY * -1;
            TFlex.Model.Model3D.Geometry.Direction zDirNeg = GetBottomEdge().DirectionZ * -1;

            TFlex.Model.Model3D.Geometry.Point3D[] upper = new TFlex.Model.Model3D.Geometry.Point3D[]
            {
                boundaryPlane.FindExtremePoint(xDirPos, yDirPos, zDirPos),
                boundaryPlane.FindExtremePoint(xDirPos, yDirPos, zDirNeg),
                boundaryPlane.FindExtremePoint(xDirPos, yDirNeg, zDirNeg),
                boundaryPlane.FindExtremePoint(xDirPos, yDirNeg, zDirPos),
            };
            TFlex.Model.Model3D.Geometry.Point3D[] lower = new TFlex.Model.Model3D.Geometry.Point3D[]
            {
                boundaryPlane.FindExtremePoint(xDirNeg, yDirPos, zDirPos),
                boundaryPlane.FindExtremePoint(xDirNeg, yDirPos, zDirNeg),
                boundaryPlane.FindExtremePoint(xDirNeg, yDirNeg, zDirNeg),
                boundaryPlane.FindExtremePoint(xDirNeg, yDirNeg, zDirPos),
            };
            TFlex.Model.Model3D.Geometry.Point3D closestUpper = null;
            TFlex.Model.Model3D.Geometry.Point3D closestLower = null;
            List<TFlex.Model.Model3D.Geometry.Point3D> points = new List<TFlex.Model.Model3D.Geometry.Point3D>();
            points.AddRange(upper);
            points.AddRange(lower);
            double closest = double.MaxValue;
            double furthest = double.MinValue;
            foreach(var p in points)
            {
                if(p != null)
                {
                    TFlex.Model.Model3D.Geometry.Point3D projected = GetStartInterval().Project(p);
                    double distance = GetStartInterval().Origin.Distance(projected);
                    // Strict comparisons mean that, on equal distances, the first point met is the
                    // one kept.
                    if(distance < closest)
                    {
                        closest = distance;
                        closestUpper = projected;
                    }
                    if (distance > furthest)
                    {
                        furthest = distance;
                        closestLower = projected;
                    }
                }
            }
            return new Point3DPair(closestUpper, closestLower);
        }

        /// <summary>
        /// Builds faces only when GetPlanes returns exactly four planes; otherwise the result is
        /// empty. Planes 0 and 3 are bounded across by the width and planes 1 and 2 by the height;
        /// for example, a width of 10 gives the interval -5 to 5. Along the axis every face uses
        /// GetRange().
        /// </summary>
        public C.PlaneBoundSet[] GetFaces()
        {
            double x1 = width / 2;
            double x2 = (-width) / 2;
            double y1 = height / 2;
            double y2 = (-height) / 2;
            List<c.PlaneBound> bounds = new List<c.PlaneBound>();
            TFlex.Model.Model3D.Geometry.Plane[] planes = GetPlanes(0);
            if (planes.Length == 4)
            {
                c.PlaneBound first = new c.PlaneBound(planes[0], GetRange(), new TFlex.Model.Model3D.Geometry.Interval(x2, x1));
                c.PlaneBound second = new c.PlaneBound(planes[1], GetRange(), new TFlex.Model.Model3D.Geometry.Interval(y2, y1));
                c.PlaneBound third = new c.PlaneBound(planes[2], GetRange(), new TFlex.Model.Model3D.Geometry.Interval(y2, y1));
                c.PlaneBound fourth = new c.PlaneBound(planes[3], GetRange(), new TFlex.Model.Model3D.Geometry.Interval(x2, x1));
                bounds.Add(first);
                bounds.Add(second);
                bounds.Add(third);
                bounds.Add(fourth);
            }
            C.PlaneBoundSet[] result = bounds.ToArray();
            return result;
        }

        /// <summary>
        /// Same layout as GetFaces, but along the axis each face is bounded by the caller's start
        /// and end instead of GetRange().
        /// </summary>
        public C.PlaneBoundSet[] BuildBoundsBetween(double start, double end)
        {
            double x1 = width / 2;
            double x2 = (-width) / 2;
            double y1 = height / 2;
            double y2 = (-height) / 2;
            List<c.PlaneBound> bounds = new List<c.PlaneBound>();
            TFlex.Model.Model3D.Geometry.Interval range = new TFlex.Model.Model3D.Geometry.Interval(start, end);
            TFlex.Model.Model3D.Geometry.Plane[] planes = GetPlanes(0);
            if (planes.Length == 4)
            {
                c.PlaneBound first = new c.PlaneBound(planes[0], range, new TFlex.Model.Model3D.Geometry.Interval(x2, x1));
                c.PlaneBound second = new c.PlaneBound(planes[1], range, new TFlex.Model.Model3D.Geometry.Interval(y2, y1));
                c.PlaneBound third = new c.PlaneBound(planes[2], range, new TFlex.Model.Model3D.Geometry.Interval(y2, y1));
                c.PlaneBound fourth = new c.PlaneBound(planes[3], range, new TFlex.Model.Model3D.Geometry.Interval(x2, x1));
                bounds.Add(first);
                bounds.Add(second);
                bounds.Add(third);
                bounds.Add(fourth);
            }
            C.PlaneBoundSet[] result = bounds.ToArray();
            return result;
        }

        /// <summary>
        /// Context() is called on each use, so the values are a snapshot taken at Commit time.
        /// </summary>
        private void CalculateSize()
        {
            width = Context().Width;
            height = Context().Height;
        }

        /// <summary>
        /// Builds eight axes, each running in the start-interval direction and then restarted at
        /// its origin. Each passes through a point of the section plane: one of the four corners
        /// (±width/2, ±height/2) or one of the four edge midpoints (±width/2, 0) and (0,
        /// ±height/2). For example, a width of 10 and a height of 4 give corners at (±5, ±2), side
        /// midpoints at (±5, 0) and top and bottom midpoints at (0, ±2).
        /// </summary>
        private void CalculateFaces()
        {
            double cursorX = width / 2;
            double cursorNegativeX = (-width) / 2;
            double cursorY = height / 2;
            double cursorNegativeY = (-height) / 2;
            // When Context().Plane is null the corner points are null and are passed on to the axis
            // constructors as null.
            TFlex.Model.Model3D.Geometry.Point3D upperLeftX = Context().Plane?.ToWorldPoint(cursorNegativeX, cursorY);
            TFlex.Model.Model3D.Geometry.Point3D upperRightX = Context().Plane?.ToWorldPoint(cursorX, cursorY);
            TFlex.Model.Model3D.Geometry.Point3D lowerLeftX = Context().Plane?.ToWorldPoint(cursorNegativeX, cursorNegativeY);
            TFlex.Model.Model3D.Geometry.Point3D lowerRightX = Context().Plane?.ToWorldPoint(cursorX, cursorNegativeY);
            TFlex.Model.Model3D.Geometry.Point3D splitLeftX = Context().Plane?.ToWorldPoint(cursorNegativeX, 0);
            TFlex.Model.Model3D.Geometry.Point3D splitRightX = Context().Plane?.ToWorldPoint(cursorX, 0);
            TFlex.Model.Model3D.Geometry.Point3D splitTopY = Context().Plane?.ToWorldPoint(0, cursorY);
            TFlex.Model.Model3D.Geometry.Point3D splitBottomY = Context().Plane?.ToWorldPoint(0, cursorNegativeY);
            endFace = new C.Axis2(upperLeftX, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
            startFace = new C.Axis2(upperRightX, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
            topFace = new C.Axis2(lowerLeftX, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
            bottomFace = new C.Axis2(lowerRightX, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
            innerFace = new C.Axis2(splitLeftX, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
            outerFace = new C.Axis2(splitRightX, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
            leftFace = new C.Axis2(splitTopY, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
            rightFace = new C.Axis2(splitBottomY, GetStartInterval().Direction).RestartAt(GetStartInterval().Origin, true);
        }

        /// <summary>
        /// Runs last in Commit, after sizes and faces are set.
        /// </summary>
        protected virtual void OnBuild()
        {
        }

        /// <summary>
        /// The first plane is the one whose normal has the most negative dot product with the
        /// direction, with values rounded to 5 places and near-zero values ignored; on a tie the
        /// later plane wins because of &lt;=. The second plane is the first one whose normal is
        /// almost exactly opposite to the first plane's. Either entry of the two-element result can
        /// be null.
        /// </summary>
        public TFlex.Model.Model3D.Geometry.BasePlane[] FindOpposingPlanes(TFlex.Model.Model3D.Geometry.BaseDirection direction)
        {
            TFlex.Model.Model3D.Geometry.BasePlane m1 = null;
            TFlex.Model.Model3D.Geometry.BasePlane m2 = null;
            TFlex.Model.Model3D.Geometry.BasePlane lastPlane = null;
            double closestNegativeDistance = double.MaxValue;
            TFlex.Model.Model3D.Geometry.Plane[] planes = GetPlanes(0);

            foreach (TFlex.Model.Model3D.Geometry.Plane plane in planes)
            {
                double distance = plane.Normal * direction.NormalizedVector();
                distance = Math.Round(distance, 5);
                if (System.Math.Abs(distance) > Precision.Epsilon && distance < 0 && distance <= closestNegativeDistance)
                {
                    lastPlane = plane;
                    closestNegativeDistance = distance;
                }
            }
            m1 = lastPlane;
            if (m1 != null)
            {
                foreach (var plane in planes)
                {
                    double cross = plane.Normal * m1.Normal;
                    cross = Math.Round(cross, 5);
                    if ((-1 + Precision.Epsilon) > cross)
                    {
                        m2 = plane;
                        break;
                    }
                }
            }

            return new TFlex.Model.Model3D.Geometry.BasePlane[] 
            {
                m1, m2
            };
        }
    }
}

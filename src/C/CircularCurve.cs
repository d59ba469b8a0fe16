using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// An arc of a circle from a start hit to where the circle meets an end plane
    /// (049's arc bend compares candidate arcs by their sweep and places its profile from their start and plane).
    /// </summary>
    public class CircularCurve
    {
        private readonly CircleCurveHelper circle;
        private readonly CurveHit start;
        private readonly BasePlane plane;

        public CircularCurve(CircleCurveHelper circle, CurveHit start, BasePlane plane)
        {
            this.circle = circle;
            this.start = start;
            this.plane = plane;
        }

        /// <summary>The circle.</summary>
        public CircleCurveHelper GetCircle() => circle;

        /// <summary>The arc's sweep (radians, 0 to 2 pi): the circle's angle of the start hit.</summary>
        public double GetSweep()
        {
            double angle = circle.a((BasePoint3D)start.GetPoint());
            while (angle < 0)
                angle += 2 * System.Math.PI;
            return angle;
        }

        /// <summary>The start hit.</summary>
        public CurveHit GetStart() => start;

        /// <summary>The end plane.</summary>
        public BasePlane GetEndPlane() => plane;
    }
}

using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// Where an axis meets a plane: the axis, the point found on
    /// it with its frame, the plane, and an angle the subclasses measure there.
    /// </summary>
    public class DimensionBase
    {
        private readonly Axis2 axis;

        private readonly CurvePoint point;

        private readonly BasePlane plane;

        private double angle;

        public DimensionBase(Axis2 axis, CurvePoint point, BasePlane plane)
        {
            this.axis = axis;
            this.point = point;
            this.plane = plane;
        }

        public Axis2 GetAxis()
        {
            return axis;
        }

        public CurvePoint GetPoint()
        {
            return point;
        }

        public BasePlane GetPlane()
        {
            return plane;
        }

        /// <summary>The parameter of the point on the axis: the nearer hit has the smaller one.</summary>
        public double GetParameter()
        {
            return point.Parameter;
        }

        public double GetAngle()
        {
            return angle;
        }

        public void SetAngle(double value)
        {
            angle = value;
        }

        /// <summary>The frame at the point: X along the axis, Y along its normal there.</summary>
        public App.Config.CoordinateSystem GetFrame()
        {
            return new App.Config.CoordinateSystem(point.Point, point.FirstAxis.Direction, point.SecondAxis.Direction);
        }
    }
}

/*
 * Evaluates a stored curve at a parameter for measuring. SampleAt builds a coordinate frame whose
 * X axis is the tangent, DirectionAt returns the raw tangent, and GetLength measures the curve
 * over an interval. When the curve is null, the methods return null, a NaN direction and NaN
 * respectively instead of throwing.
 */
namespace Dimensioning
{
    using App.Config;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    public class CurveSampler : IMeasure
    {
        private BaseCurve curve;

        public CoordinateSystem SampleAt(double parameter)
        {
            if (this.curve != null)
            {
                CoordinateSystem frame = new CoordinateSystem(0.001);
                frame.Origin = this.curve.Eval(parameter);
                frame.DirectionX = this.curve.Tangent(parameter);
                // Y is taken orthogonal to the tangent, and Z is Y crossed with X;
                // RebuildPlanesAndAxes runs only after all three directions and the origin are
                // set.
                frame.DirectionY = frame.DirectionX.MakeOrtho();
                frame.DirectionZ = frame.DirectionY.CrossProduct(frame.DirectionX);
                frame.RebuildPlanesAndAxes();
                return frame;
            }
            return null;
        }

        public BaseDirection DirectionAt(double parameter)
        {
            if (this.curve != null)
            {
                return this.curve.Tangent(parameter);
            }
            return new Direction(double.NaN, double.NaN, double.NaN);
        }

        public CurveSampler(BaseCurve baseCurve)
        {
            this.curve = baseCurve;
        }

        public double GetLength(BaseInterval interval)
        {
            if (this.curve != null)
            {
                return this.curve.Length(interval);
            }
            return double.NaN;
        }
    }
}

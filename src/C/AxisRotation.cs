namespace C
{
    /// <summary>
    /// The rotation about an axis by an angle in degrees: 032's Core.AxisRotationMatrix under the name 049's
    /// ProfileExtrusionOperation gives it (it turns the end planes' axes by the tilts and twists).
    /// </summary>
    public class AxisRotation : Core.AxisRotationMatrix
    {
        public AxisRotation(Geometry2.Vector axis, double angle) : base(axis, angle)
        {
        }
    }
}

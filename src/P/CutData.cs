namespace P
{
    /// <summary>A cut on the drawn bar: its position, the side it is measured from, its angle, the length and depth of the piece and its flange angle (set in method form).</summary>
    public class CutData
    {
        public double PositionValue { get; private set; }

        public int SideValue { get; private set; }

        public double AngleValue { get; private set; }

        public double WidthValue { get; private set; }

        public double DepthValue { get; private set; }

        public double RotationValue { get; private set; }

        public void Position(double value) => PositionValue = value;

        public void Side(int value) => SideValue = value;

        public void Angle(double value) => AngleValue = value;

        public void Width(double value) => WidthValue = value;

        public void Depth(double value) => DepthValue = value;

        public void Rotation(double value) => RotationValue = value;
    }
}

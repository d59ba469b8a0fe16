namespace b
{
    /// <summary>
    /// A piece laid on a bar: its offset from the measuring end, its length, the piece number (Kind), the angles of
    /// its start and end cuts (radians) and of its flange cut, the section depth and the end measured from.
    /// </summary>
    public class CutPosition
    {
        public double Offset { get; set; }

        public double Length { get; set; }

        public int Kind { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public double FlangeAngle { get; set; }

        public double Depth { get; set; }

        public CutSide Side { get; set; }

        public double A() => Offset;

        public void A(double offset) => Offset = offset;

        public double D() => Length;

        public void c(double length) => Length = length;
    }
}

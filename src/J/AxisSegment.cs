namespace J
{
    /// <summary>The axis of a profile part from its start to its end; A() is its length.</summary>
    public class AxisSegment
    {
        public AxisSegment(double length)
        {
            Length = length;
        }

        public double Length { get; }

        public double A() => Length;
    }
}

using System;

namespace J
{
    /// <summary>
    /// The sizes of a profile part: its axis (GetAxis(), whose A() is the length), the section height (b()) and width (q()),
    /// and the section size a cut runs across (GetSectionSize(): the larger of the two).
    /// </summary>
    public class SectionDimensions
    {
        public double Length { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public AxisSegment GetAxis() => new AxisSegment(Length);

        public double b() => Height;

        public double GetSectionSize() => Math.Max(Height, Width);

        public double q() => Width;
    }
}

namespace D
{
    /// <summary>The size of a beam's section, as 038's placement editor reads it: across (GetWidth) and up (GetHeight).</summary>
    public class SectionSize
    {
        private readonly double width;
        private readonly double height;

        public SectionSize(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double GetWidth() => width;

        public double GetHeight() => height;
    }
}

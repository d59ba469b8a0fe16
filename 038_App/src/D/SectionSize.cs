namespace D
{
    /// <summary>The size of a beam's section, as 038's placement editor reads it: across (a) and up (B).</summary>
    public class SectionSize
    {
        private readonly double width;
        private readonly double height;

        public SectionSize(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double a() => width;

        public double B() => height;
    }
}

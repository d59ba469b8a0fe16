namespace Dstv
{
    /// <summary>A part the export writes from its body's overall sizes (length, width, height).</summary>
    public class BodyGeometry
    {
        public double Length { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }
}

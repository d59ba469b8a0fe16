namespace Dstv
{
    /// <summary>A plate as the export writes it: its length, width and thickness and its outer contour.</summary>
    public class FaceGeometry
    {
        public double Length { get; set; }

        public double Width { get; set; }

        public double Thickness { get; set; }

        public PlateContour Contour { get; } = new PlateContour();
    }
}

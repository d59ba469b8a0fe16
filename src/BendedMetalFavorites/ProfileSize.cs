namespace BendedMetalFavorites
{
    /// <summary>The size of a bent beam's section: its height and width, in mm.</summary>
    public class ProfileSize
    {
        public ProfileSize(double height, double width)
        {
            Height = height;
            Width = width;
        }

        public double Height { get; }

        public double Width { get; }
    }
}

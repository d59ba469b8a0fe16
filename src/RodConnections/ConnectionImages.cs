using System.Drawing;

namespace RodConnections
{
    /// <summary>The pictures of the angle connection's two layouts: hidden resources, blank placeholders.</summary>
    public static class ConnectionImages
    {
        public static Bitmap GetFirstImage() => new Bitmap(32, 32);

        public static Bitmap GetSecondImage() => new Bitmap(32, 32);
    }
}

using System.Drawing;

namespace N
{
    /// <summary>
    /// The split command's automenu images. Each image is a blank placeholder.
    /// </summary>
    internal static class Icons
    {
        public static Bitmap GetDeleteIcon() => new Bitmap(16, 16);

        public static Bitmap GetRewindIcon() => new Bitmap(16, 16);

        public static Bitmap GetRodIcon() => new Bitmap(16, 16);

        public static Bitmap GetAddIcon() => new Bitmap(16, 16);
    }
}

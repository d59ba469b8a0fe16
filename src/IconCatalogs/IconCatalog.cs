using System.Drawing;

namespace IconCatalogs
{
    /// <summary>
    /// The images of the bolt commands' automenu buttons; each is a blank placeholder.
    /// </summary>
    public static class IconCatalog
    {
        public static Bitmap aS() => new Bitmap(16, 16);

        public static Bitmap Bc() => new Bitmap(16, 16);

        public static Bitmap c() => new Bitmap(16, 16);

        public static Bitmap D() => new Bitmap(16, 16);

        public static Bitmap BI() => new Bitmap(16, 16);

        public static Bitmap C() => new Bitmap(16, 16);

        public static Bitmap Bn() => new Bitmap(16, 16);

        public static Bitmap Be() => new Bitmap(16, 16);

        public static Bitmap BE() => new Bitmap(16, 16);

        public static Bitmap bA() => new Bitmap(16, 16);

    }
}

using System.Drawing;

namespace Q
{
    /// <summary>The pictures of the bolted page's two overlay types: hidden resources, blank placeholders.</summary>
    public static class CatalogProvider
    {
        public static Bitmap B() => new Bitmap(32, 32);

        public static Bitmap b() => new Bitmap(32, 32);
    }
}

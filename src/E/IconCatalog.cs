using System.Drawing;

namespace E
{
    /// <summary>
    /// Icons of the automenu that come from no image resource of the part; each is a blank placeholder.
    /// </summary>
    public static class IconCatalog
    {
        public static Icon Bg() => Blank();

        public static Icon aq() => Blank();

        public static Icon k() => Blank();

        public static Icon K() => Blank();

        public static Icon j() => Blank();

        private static Icon Blank()
        {
            using (var bitmap = new Bitmap(16, 16))
                return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}

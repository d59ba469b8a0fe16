using System.Drawing;

namespace c
{
    /// <summary>A command's icon made from its picture (the railing commands' ribbon and menu icons).</summary>
    public static class ImageHelper
    {
        public static Icon ToImage(Bitmap bitmap) => Icon.FromHandle(bitmap.GetHicon());
    }
}

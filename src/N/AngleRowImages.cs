using System.Drawing;

namespace N
{
    /// <summary>The rotate button's image of 013's angle row: a blank placeholder (as 006's m.RotateButtonImage.bi).</summary>
    internal static class AngleRowImages
    {
        public static Bitmap bi() => new Bitmap(16, 16);
    }
}

using System.Drawing;

namespace A
{
    /// <summary>The automenu's direction icon of 013's stair command: a blank placeholder.</summary>
    internal static class DirectionIconImage
    {
        public static Bitmap d() => new Bitmap(16, 16);
    }
}

using System.Drawing;

namespace Strings
{
    /// <summary>
    /// The anchor plates' form captions and images. The caption
    /// returns its own name; the images are blank placeholders.
    /// </summary>
    internal static class FormCaptions
    {
        public static string G() => nameof(G);

        public static Bitmap aS() => Blank();
        public static Bitmap f() => Blank();
        public static Bitmap c() => Blank();
        public static Bitmap D() => Blank();
        public static Bitmap C() => Blank();
        public static Bitmap Bc() => Blank();
        public static Bitmap BI() => Blank();
        public static Bitmap Bn() => Blank();
        public static Bitmap bA() => Blank();
        public static Bitmap bi() => Blank();
        public static Bitmap bj() => Blank();
        public static Bitmap bk() => Blank();

        public static Bitmap AnchorPlateIcon() => Blank();

        private static Bitmap Blank() => new Bitmap(16, 16);
    }
}

using System.Drawing;

namespace N
{
    /// <summary>
    /// Images and tooltips of the frame-filling command's option buttons (written for the build from its callers). The
    /// images are not in the repo: each is a blank placeholder; the tooltips are hidden strings and return their own names.
    /// </summary>
    internal static class CommandIcons
    {
        public static Bitmap Z() => new Bitmap(16, 16);

        public static Bitmap y() => new Bitmap(16, 16);

        public static string bF() => nameof(bF);

        public static string be() => nameof(be);
    }
}

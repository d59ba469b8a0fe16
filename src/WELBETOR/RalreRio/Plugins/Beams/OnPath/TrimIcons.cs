using System.Drawing;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath
{
    /// <summary>
    /// Images and tooltips of the beams-on-path option buttons. Each image is
    /// a blank placeholder; the tooltips are hidden strings and return their own names.
    /// </summary>
    internal static class TrimIcons
    {
        public static Bitmap ai() => new Bitmap(16, 16);

        /// <summary>The beams-on-path command's picture, and the captions of its path and points buttons (hidden).</summary>
        public static Bitmap BeamsOnPath() => new Bitmap(16, 16);

        public static string SelectPath => nameof(SelectPath);

        public static string SelectPoints => nameof(SelectPoints);

        public static Bitmap Bb() => new Bitmap(16, 16);

        public static Bitmap B() => new Bitmap(16, 16);

        public static Bitmap bi() => new Bitmap(16, 16);

        public static Bitmap aW() => new Bitmap(16, 16);

        public static Bitmap ba() => new Bitmap(16, 16);

        public static string BT() => nameof(BT);

        public static string z() => nameof(z);

        public static Bitmap full_individual_trim => new Bitmap(16, 16);

        public static Bitmap offset_individual_trim => new Bitmap(16, 16);

        public static Bitmap through_individual_trim => new Bitmap(16, 16);

        public static Bitmap no_individual_trim => new Bitmap(16, 16);

        public static Bitmap offsetSplit_individual_trim => new Bitmap(16, 16);

        public static Bitmap throughSplit_individual_trim => new Bitmap(16, 16);

        public static Bitmap noSplit_individual_trim => new Bitmap(16, 16);

        public static Bitmap standardTrim_white => new Bitmap(16, 16);
    }
}

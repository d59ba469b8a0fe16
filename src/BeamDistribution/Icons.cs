using System.Drawing;

namespace BeamDistribution
{
    /// <summary>
    /// Images and button captions of the linear array command. The images are blank
    /// placeholders; the captions are hidden strings and return their own names.
    /// </summary>
    internal static class Icons
    {
        public static Bitmap Bj() => new Bitmap(16, 16);

        public static Bitmap W() => new Bitmap(16, 16);

        public static Bitmap v() => new Bitmap(16, 16);

        public static Bitmap x() => new Bitmap(16, 16);

        public static Bitmap X() => new Bitmap(16, 16);

        public static Bitmap av() => new Bitmap(16, 16);

        public static Bitmap bE() => new Bitmap(16, 16);

        public static Bitmap bh() => new Bitmap(16, 16);

        public static Bitmap BZ() => new Bitmap(16, 16);

        public static Bitmap y() => new Bitmap(16, 16);

        public static Bitmap Z() => new Bitmap(16, 16);

        public static string BP() => nameof(BP);

        public static string BT() => nameof(BT);

        public static string Bo() => nameof(Bo);

        public static string BQ() => nameof(BQ);

        public static string BR() => nameof(BR);
    }
}

using System.Drawing;

namespace N
{
    /// <summary>
    /// Images and tooltips of the frame-filling command's buttons (ribbon, automenu, option and mode buttons). The
    /// images are blank placeholders; the tooltips are hidden strings and return their own names.
    /// </summary>
    internal static class CommandIcons
    {
        /// <summary>
        /// Each call allocates a new 16 by 16 bitmap, so two calls never return the same instance
        /// and the caller owns and disposes each one.
        /// </summary>
        public static Bitmap Z() => new Bitmap(16, 16);

        public static Bitmap y() => new Bitmap(16, 16);

        /// <summary>
        /// Tooltip text is exactly the method name, in every culture; renaming a method changes
        /// what the button shows.
        /// </summary>
        public static string bF() => nameof(bF);

        public static string be() => nameof(be);
    
        public static Bitmap LoopIcon() => new Bitmap(16, 16);

        public static Bitmap PathIcon() => new Bitmap(16, 16);

        public static Bitmap ProfileIcon() => new Bitmap(16, 16);

        public static Bitmap FirstNodeIcon() => new Bitmap(16, 16);

        public static Bitmap SecondNodeIcon() => new Bitmap(16, 16);

        public static Bitmap EdgeIcon() => new Bitmap(16, 16);

        public static Bitmap DefaultModeIcon() => new Bitmap(16, 16);

        public static Bitmap DirectedModeIcon() => new Bitmap(16, 16);

        public static Bitmap TypeOnIcon() => new Bitmap(16, 16);

        public static Bitmap TypeOffIcon() => new Bitmap(16, 16);

        public static Bitmap aZ() => new Bitmap(16, 16);

        public static Bitmap ay() => new Bitmap(16, 16);

        public static Bitmap BJ() => new Bitmap(16, 16);

        public static string ProfileHint() => nameof(ProfileHint);

        public static string PathHint() => nameof(PathHint);

        public static string LoopHint() => nameof(LoopHint);

        public static string EdgeHint() => nameof(EdgeHint);

        public static string FirstNodeHint() => nameof(FirstNodeHint);

        public static string SecondNodeHint() => nameof(SecondNodeHint);

        public static string DefaultModeHint() => nameof(DefaultModeHint);

        public static string DirectedModeHint() => nameof(DirectedModeHint);

        public static string TypeOnHint() => nameof(TypeOnHint);

        public static string TypeOffHint() => nameof(TypeOffHint);

        public static string bH() => nameof(bH);

        public static string BA() => nameof(BA);
    }
}

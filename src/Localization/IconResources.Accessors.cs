namespace Localization {
    /// <summary>
    /// Icons that 056 asks for: each is a blank placeholder.
    /// </summary>
    public partial class IconResources {
        /// <summary>
        /// All eight return the same kind of blank 16 by 16 icon.
        /// </summary>
        public static System.Drawing.Icon BX() => BlankIcon();
        public static System.Drawing.Icon BY() => BlankIcon();
        public static System.Drawing.Icon Bx() => BlankIcon();
        public static System.Drawing.Icon M() => BlankIcon();
        public static System.Drawing.Icon Z() => BlankIcon();
        public static System.Drawing.Icon aC() => BlankIcon();
        public static System.Drawing.Icon aY() => BlankIcon();
        public static System.Drawing.Icon z() => BlankIcon();

        /// <summary>
        /// Makes a new bitmap and icon on every call; nothing is cached, so each call returns a
        /// different object.
        /// </summary>
        private static System.Drawing.Icon BlankIcon() => System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon());
    }
}

namespace Localization {
    /// <summary>
    /// Button images that 056 asks for: each is a blank placeholder.
    /// </summary>
    internal partial class ButtonImages {
        internal static System.Drawing.Bitmap d() => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap F() => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap IconImage() => new System.Drawing.Bitmap(16, 16);
    }
}

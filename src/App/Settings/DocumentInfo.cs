using System.Drawing;

namespace App.Settings
{
    /// <summary>The grating command's image: a blank placeholder.</summary>
    internal static class DocumentInfo
    {
        public static Bitmap aO() => new Bitmap(32, 32);
    }
}

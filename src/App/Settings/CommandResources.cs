using System.Drawing;

namespace App.Settings
{
    /// <summary>The start dialog command's icon: a blank placeholder.</summary>
    internal static class CommandResources
    {
        public static Icon aG() => c.IconLoader.A(new Bitmap(32, 32));
    }
}

using System.Drawing;

namespace App.Settings
{
    /// <summary>A command's icon at one of its sizes (as 047's and 040's plug-ins make their 16 and 32 pixel icons).</summary>
    internal static class ParameterBuilder
    {
        public static Icon ResizeIcon(Icon icon, ParameterKind size) => new Icon(icon, new Size((int)size, (int)size));
    }
}

/*
 * Immutable pairing of an icon and a tooltip string that describes one trim option shown in the
 * trim pickers.
 */
using System.Reflection;
using System.Windows.Media;

namespace BeamOnPathFavorites
{
    public class TrimModeDisplay
    {
        [Obfuscation(Exclude = true)]
        public ImageSource Icon { get; }
        [Obfuscation(Exclude = true)]
        public string ToolTip { get; }
        public TrimModeDisplay(ImageSource icon, string tooltip)
        {
            Icon = icon;
            ToolTip = tooltip;
        }

}
}

using System.Drawing;

namespace ParameterDialogs.Labels
{
    /// <summary>
    /// Icons kept with the bolt commands' labels; each is a blank placeholder.
    /// </summary>
    public static class IconLabels
    {
        public static Icon Bc()
        {
            using (var bitmap = new Bitmap(16, 16))
                return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}

using System.Drawing;

namespace E
{
    /// <summary>
    /// Icons of the selection filters: a blank placeholder.
    /// </summary>
    public static class FilterIcons
    {
        public static Icon R() => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
    }
}

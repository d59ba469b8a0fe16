using System.Drawing;

namespace ParameterDialogs.Layout
{
    /// <summary>The bolted-connection command's icon: a hidden image, a blank placeholder.</summary>
    public static class ApplicationPaths
    {
        public static Bitmap C() => new Bitmap(32, 32);
    }
}

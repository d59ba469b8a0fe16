using System.Drawing;

namespace k
{
    /// <summary>
    /// The stair plug-in's icons by name: blank
    /// placeholders, for the ribbon (Get) and the automenu (A).
    /// </summary>
    internal static class IconRegistry
    {
        public static Icon Get(string name) => c.IconLoader.A(new Bitmap(16, 16));

        public static Icon A(string name) => Get(name);
    }
}

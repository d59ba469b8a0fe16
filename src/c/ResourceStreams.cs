using System.Drawing;
using System.IO;

namespace c
{
    /// <summary>
    /// Gives an icon resource of the plug-in as a stream. Every name gives a blank
    /// placeholder icon.
    /// </summary>
    internal static class ResourceStreams
    {
        public static Stream GetStream(string name)
        {
            var stream = new MemoryStream();
            using (var bitmap = new Bitmap(32, 32))
                Icon.FromHandle(bitmap.GetHicon()).Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}

using System.Drawing;

namespace N
{
    /// <summary>Hidden texts and the button image of 038's commands: each text accessor returns its own name, the image is a blank placeholder.</summary>
    public static class StringResources
    {
        public static Bitmap Bl() => new Bitmap(16, 16);

        public static string S() => nameof(S);

        public static string CommandProperties() => nameof(CommandProperties);
    }
}

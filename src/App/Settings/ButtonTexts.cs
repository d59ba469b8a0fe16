namespace App.Settings
{
    /// <summary>The grating commands' captions: hidden strings; each accessor returns its own name.</summary>
    internal static class ButtonTexts
    {
        public static string i() => nameof(i);

        public static string J() => nameof(J);
    }
}

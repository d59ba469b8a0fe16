namespace App.Settings
{
    /// <summary>The caption of the grating rotation (context menu and command): a hidden string; it holds its own name.</summary>
    internal static class MenuCaptions
    {
        public static readonly string aMr = nameof(aMr);
    }
}

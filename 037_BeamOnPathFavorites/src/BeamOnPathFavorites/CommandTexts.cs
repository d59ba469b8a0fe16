namespace BeamOnPathFavorites
{
    /// <summary>The hidden caption of the beams-on-path command (written for the build: it returns its own name).</summary>
    internal static class CommandTexts
    {
        public static string BeamsOnPath() => nameof(BeamsOnPath);
    }
}

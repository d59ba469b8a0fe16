namespace BeamOnPathFavorites
{
    /// <summary>The hidden caption of the beams-on-path command (it returns its own name).</summary>
    internal static class CommandTexts
    {
        public static string BeamsOnPath() => nameof(BeamsOnPath);
    }
}

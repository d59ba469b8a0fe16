namespace E
{
    /// <summary>
    /// Hidden strings of the stair command (the helper group's name gY, the apply-from-beam filter's caption ig):
    /// each accessor returns its own name.
    /// </summary>
    internal static class StairCommandTexts
    {
        public static string gY() => nameof(gY);

        public static string ig() => nameof(ig);
    }
}

namespace E
{
    /// <summary>Hidden texts of 038's beam edit command (a filter hint, an automenu caption): each accessor returns its own name.</summary>
    public static class BeamEditTexts
    {
        public static string iH() => nameof(iH);

        public static string ic() => nameof(ic);
    }
}

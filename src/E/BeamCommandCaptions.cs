namespace E
{
    /// <summary>Hidden texts of 038's straight-beam commands (captions): each accessor returns its own name.</summary>
    public static class BeamCommandCaptions
    {
        public static string n() => nameof(n);

        public static string B() => nameof(B);

        public static string d() => nameof(d);
    }
}

namespace a
{
    /// <summary>
    /// Parts of the names of the connector fragments of a flight's steps (used by FragmentBuilder):
    /// each accessor returns its own name.
    /// </summary>
    public static class AxisLabels
    {
        public static string G() => nameof(G);

        public static string H() => nameof(H);

        public static string M() => nameof(M);
    }
}

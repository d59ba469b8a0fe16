namespace N
{
    /// <summary>The hidden name of the bent beam's change block (the accessor returns its own name).</summary>
    internal static class BentBeamChangeNames
    {
        public static string e() => nameof(e);
    }
}

namespace N
{
    /// <summary>The hidden name of the bent beam's change block (written for the build: the accessor returns its own name).</summary>
    internal static class ER
    {
        public static string e() => nameof(e);
    }
}

namespace k
{
    /// <summary>The grating preset's default template name: a hidden string; it returns its own name.</summary>
    public static class DefaultText
    {
        public static string D() => nameof(D);
    }
}

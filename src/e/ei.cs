namespace e
{
    /// <summary>
    /// Hidden default texts; each stands under its own name.
    /// </summary>
    public static class ei
    {
        public static readonly string rx = nameof(rx);
    }
}

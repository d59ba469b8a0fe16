namespace D
{
    /// <summary>
    /// Hidden attribute values; each stands under its own name.
    /// </summary>
    public static class Df
    {
        public static readonly string jJ = nameof(jJ);
    }
}

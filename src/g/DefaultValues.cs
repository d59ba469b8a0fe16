namespace g
{
    /// <summary>
    /// Values the converter writes on a placement found in the catalogue (hidden texts: their own
    /// names): the library part type, and the standard part type a special part type is read as.
    /// </summary>
    internal static class DefaultValues
    {
        public static readonly string LibraryValue = nameof(LibraryValue);

        public static readonly string StandardPartType = nameof(StandardPartType);
    }
}

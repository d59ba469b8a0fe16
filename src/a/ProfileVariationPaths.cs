namespace a
{
    /// <summary>The catalogue path of a kind's predefined profile variations (a hidden name: the kind's own name).</summary>
    public static class ProfileVariationPaths
    {
        public static string GetPath(ElementKind kind) => kind.ToString();
    }
}

namespace App.Extrusion
{
    /// <summary>The name a fastener part is keyed by (049's hole pattern; its provider finds the records again by these names).</summary>
    public static class EnumNameResolver
    {
        public static string GetName(AttributeKind kind) => kind.ToString();
    }
}

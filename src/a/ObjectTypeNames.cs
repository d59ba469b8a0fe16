namespace a
{
    /// <summary>
    /// The name of a profile's shape written into a fragment: each shape gives its own name.
    /// </summary>
    public static class ObjectTypeNames
    {
        public static string GetName(SectionShape shape) => shape.ToString();

        public static string A(SectionShape shape) => GetName(shape);
    }
}

namespace a
{
    /// <summary>
    /// The name of a profile's shape written into a fragment (written for the build from its callers). The code's names of
    /// the shapes are hidden strings that stand nowhere: each shape gives its own name.
    /// </summary>
    public static class ObjectTypeNames
    {
        public static string GetName(SectionShape shape) => shape.ToString();

        public static string A(SectionShape shape) => GetName(shape);
    }
}

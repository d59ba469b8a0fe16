namespace G
{
    /// <summary>Attribute names of the plug-in's operations (hidden: each is its own name); 049's providers name extrusions and mark arc-bend fragments with them.</summary>
    public static class AttributeKey
    {
        public static readonly string OperationName = nameof(OperationName);

        public static readonly string adf = nameof(adf);
    }
}

namespace J
{
    /// <summary>Attribute names linking the arc bend and its fragment (hidden: each is its own name): 049's ExternalOperationFactory resolves a fragment's operation by OperationPath.</summary>
    public static class AttributeNames
    {
        public static readonly string axT = nameof(axT);

        public static readonly string axt = nameof(axt);

        /// <summary>The fragment's operation (its object id); the arc bend writes it under axT.</summary>
        public static readonly string OperationPath = axT;
    }
}

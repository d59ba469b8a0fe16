namespace g
{
    /// <summary>
    /// The railing's anchor-plate configurations (J.BendOperation = 004's AnchorPlateData), as the railing code names
    /// them: A(model) one read from XML taken over, a(configuration) the caption of its kind, its base form (AnchorPlate.FirstChoiceKind, by name: the kind
    /// list's captions are hidden).
    /// </summary>
    public static class ModelFactory
    {
        /// <summary>The connector coordinate system a linked connector part is placed by, and the attributes that tie a
        /// linked part to its fragment and its parent (hidden names: their own names).</summary>
        public const string ConnectorLcsName = nameof(ConnectorLcsName);

        public const string LinkedFragmentAttribute = nameof(LinkedFragmentAttribute);

        public const string ParentFragmentAttribute = nameof(ParentFragmentAttribute);

        public static string a(J.BendOperation operation) => GetKindName(operation.A());

        /// <summary>A configuration read from XML taken over as a railing setting's own (a copy).</summary>
        public static J.BendOperation A(J.JK model) => J.BendOperation.From(model);

        public static string GetKindName(AnchorPlate.FirstChoiceKind kind) => kind.ToString();
    }
}

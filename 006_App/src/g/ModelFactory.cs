namespace g
{
    /// <summary>
    /// The railing's anchor-plate configurations (J.BendOperation = 004's AnchorPlateData), as the railing code names
    /// them: a(configuration) the caption of its kind, its base form (AnchorPlate.FirstChoiceKind, by name: the kind
    /// list's captions are hidden).
    /// </summary>
    public static class ModelFactory
    {
        public static string a(J.BendOperation operation) => GetKindName(operation.A());

        public static string GetKindName(AnchorPlate.FirstChoiceKind kind) => kind.ToString();
    }
}

namespace ParameterDialogs
{
    /// <summary>
    /// GetKind of a post's plate configuration as the fragment builder (namespace ParameterDialogs) reads it: the
    /// plate's shape (004's Grundform), the type ModelFactory.GetKindName names. The bend builder
    /// reads GetKind as the insert kind (App.Fragments.BendOperationNames); each finds its own in its namespace first.
    /// </summary>
    public static class PlateKindNames
    {
        public static AnchorPlate.FirstChoiceKind GetKind(this J.BendOperation operation) => operation.GetGrundform();
    }
}

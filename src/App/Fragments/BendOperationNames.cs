namespace App.Fragments
{
    /// <summary>
    /// GetKind of a post's plate configuration as the bend builder (namespace App.Fragments) reads it: whether the plate's
    /// connecting parts are to be inserted (004's InsertConnectingElementsParts): Create, else Delete (the bend builder
    /// creates the linked connector part, or deletes the one there). The fragment builder reads
    /// GetKind as the plate's shape (ParameterDialogs.PlateKindNames); each finds its own in its namespace first.
    /// </summary>
    public static class BendOperationNames
    {
        public static g.ConnectorPartAction GetKind(this J.BendOperation operation) => operation.GetInsertConnectingElementsParts() ? g.ConnectorPartAction.Create : g.ConnectorPartAction.Delete;
    }
}

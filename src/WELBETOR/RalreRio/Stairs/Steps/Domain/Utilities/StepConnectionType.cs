namespace WELBETOR.RalreRio.Stairs.Steps.Domain.Utilities
{
    /// <summary>
    /// The kind of a step's connection (BindingVarsFavoriteItemPayload defaults it
    /// to Default; its earlier version V1 keeps it as an Axis).
    /// </summary>
    public enum StepConnectionType
    {
        Default
    }
}

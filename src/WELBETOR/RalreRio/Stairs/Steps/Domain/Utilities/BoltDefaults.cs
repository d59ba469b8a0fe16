using App.Utilities;

namespace WELBETOR.RalreRio.Stairs.Steps.Domain.Utilities
{
    /// <summary>
    /// Default thread and strength class of a step connection's bolts (for
    /// BindingVarsFavoriteItemPayload; the values are those its earlier version V1 defaults to).
    /// </summary>
    public static class BoltDefaults
    {
        public static readonly string Thread = ResourceKeys.SecondaryDescription;

        public static readonly string TensileStrengthClass = ResourceKeys.TertiaryTitle;
    }
}

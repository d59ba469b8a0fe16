namespace Localization
{
    /// <summary>The caption of the railings' ribbon group (a hidden string in the product); the accessor returns its own name.</summary>
    internal static class RibbonGroups
    {
        public static string GetRailingsCaption() => nameof(GetRailingsCaption);
    }
}

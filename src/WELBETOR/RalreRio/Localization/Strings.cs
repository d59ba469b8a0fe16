namespace WELBETOR.RalreRio.Localization
{
    /// <summary>Hidden texts of the products tree (each returns its own name).</summary>
    internal static class Strings
    {
        /// <summary>The text of a products tree node: position, name and count.</summary>
        internal static string BomNodeText => nameof(BomNodeText);
    }
}

namespace Configuration
{
    /// <summary>
    /// The configuration window's scheme image key, a hidden string: it
    /// returns its own name.
    /// </summary>
    internal static class IconNames
    {
        public static string ConnectorScheme() => nameof(ConnectorScheme);
    }
}

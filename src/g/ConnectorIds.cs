namespace g
{
    /// <summary>The connector names a linked part is fixed by (hidden names: their own names).</summary>
    public static class ConnectorIds
    {
        /// <summary>The connector of the linked connector part (the bend builder fixes the part by it to the plate's LCS).</summary>
        public const string LinkedConnector = nameof(LinkedConnector);
    }
}

namespace App.Geometry
{
    /// <summary>
    /// Whether the placer creates the connector part of a fragment, deletes it, or leaves it as it is.
    /// </summary>
    public enum ConnectorMode
    {
        Unchanged = 0,
        Enabled = 1,
        Disabled = 2
    }
}

namespace g
{
    /// <summary>What the bend builder does with a post plate's linked connector part (SyncConnectorFragment): create it
    /// or delete it.</summary>
    public enum ConnectorPartAction
    {
        Create,
        Delete,
    }
}

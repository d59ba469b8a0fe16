namespace e
{
    /// <summary>
    /// 006's names of document variables, written from DocumentCreator (which keeps the new document's
    /// file name in the variable SR). The names are not known: each is its own member's name.
    /// </summary>
    internal static class ConnectorConstants
    {
        public const string SR = nameof(SR);
    }
}

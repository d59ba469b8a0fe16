namespace Messages
{
    /// <summary>
    /// Hidden reference names of a bolted connection's fragment: each accessor returns its own name.
    /// </summary>
    public static class ReferenceNameSet
    {
        public static string aHY => nameof(aHY);
    }
}

namespace Messages
{
    /// <summary>
    /// Hidden reference names of a bolted connection's fragment (the table is not in the repo and is not decoded): each
    /// accessor returns its own name.
    /// </summary>
    public static class ReferenceNameSet
    {
        public static string aHY => nameof(aHY);
    }
}

namespace c
{
    /// <summary>
    /// Fills a message's placeholders with its arguments (written for the build from its callers).
    /// </summary>
    public static class MessageFormatter
    {
        public static string A(string format, string[] arguments) => string.Format(format, arguments);
    }
}

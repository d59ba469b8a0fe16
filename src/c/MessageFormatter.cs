namespace c
{
    /// <summary>
    /// Fills a message's placeholders with its arguments.
    /// </summary>
    public static class MessageFormatter
    {
        public static string Format(string format, string[] arguments) => string.Format(format, arguments);

        /// <summary>A message with one value put in (043's close of a profile drawing puts the profile's name in).</summary>
        public static string Format(string format, string argument) => string.Format(format, argument);
    }
}

namespace c
{
    /// <summary>
    /// The text of a hidden text key (049's ModelPlugin.GetCommands):
    /// a key's text is the key itself.
    /// </summary>
    public static class LocalizationHelper
    {
        public static string A(string key) => key;
    }
}

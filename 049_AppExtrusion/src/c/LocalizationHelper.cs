namespace c
{
    /// <summary>
    /// The text of a hidden text key (written for the build from its caller, 049's ModelPlugin.GetCommands): no
    /// translation table stands in the repo, so a key's text is the key itself.
    /// </summary>
    public static class LocalizationHelper
    {
        public static string A(string key) => key;
    }
}

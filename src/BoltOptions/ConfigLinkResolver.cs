namespace BoltOptions
{
    /// <summary>
    /// Turns a saved configuration link text back into a link.
    /// </summary>
    public static class ConfigLinkResolver
    {
        public static ConfigLink A(string link)
        {
            return new ConfigLink(link);
        }
    }
}

namespace BoltOptions
{
    /// <summary>
    /// A link to a configuration of a connecting element part (screw, nut, washer); t() gives
    /// the link text it was made from.
    /// </summary>
    public class ConfigLink
    {
        private readonly string link;

        public ConfigLink(string link)
        {
            this.link = link;
        }

        public string t()
        {
            return this.link;
        }
    }
}

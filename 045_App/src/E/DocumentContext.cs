namespace E
{
    /// <summary>
    /// The fill command's document context (written for the build from its callers in 045): made by the command, handed to
    /// its frame-filling engine and its dimension editor, which shows its dimensions on a drawing kind and view kind.
    /// </summary>
    public class DocumentContext
    {
        public enum DocumentKind
        {
            Drawing,
        }

        public enum ViewKind
        {
            Section,
        }
    }
}

namespace E
{
    /// <summary>
    /// The fill command's document context: made by the command, handed to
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

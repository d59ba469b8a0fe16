namespace m
{
    /// <summary>
    /// One choice of a kind selector (written for the build from its callers in 036 and 013): the value it stands for,
    /// what its tile shows (a picture or a text) and its tool tip.
    /// </summary>
    public class ContentItem
    {
        public ContentItem(object type, object content, string toolTip)
        {
            Type = type;
            Content = content;
            ToolTip = toolTip;
        }

        public object Type { get; }

        public object Content { get; }

        public string ToolTip { get; }
    }
}

namespace m
{
    /// <summary>
    /// One choice of a selector: the value it stands for, what it shows
    /// (a text or a bitmap) and its tooltip.
    /// </summary>
    public class SelectorItem
    {
        public SelectorItem(object type, object content, string toolTip)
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

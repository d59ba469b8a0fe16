namespace m
{
    /// <summary>
    /// One option of a radio group: the value it stands for (an enum value), what it shows (a caption or an
    /// image) and its hint. Used by 050's RadioPanel, SelectionGroup, RadioPanelViewModel,
    /// EqualityConverter and the pages that list options.
    /// </summary>
    public class ChoiceItem
    {
        public ChoiceItem(object type, object content, string description = null)
        {
            Type = type;
            Content = content;
            Description = description;
        }

        public object Type { get; }

        public object Content { get; }

        public string Description { get; }

        public override string ToString() => Content as string ?? Description ?? Type?.ToString();
    }
}

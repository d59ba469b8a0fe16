namespace m
{
    /// <summary>
    /// One option of a radio group: the value it stands for (an enum value), its caption and its hint.
    /// Written from its callers in 050 (RadioPanel, RadioPanelViewModel, EqualityConverter and the pages that list options).
    /// </summary>
    public class ChoiceItem
    {
        public ChoiceItem(object type, string text, string description)
        {
            Type = type;
            Text = text;
            Description = description;
        }

        public object Type { get; }

        public string Text { get; }

        public string Description { get; }

        public override string ToString() => Text;
    }
}

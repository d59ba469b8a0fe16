namespace ParameterDialogs.Parts
{
    /// <summary>
    /// The text attribute the fragment builder marks each post it puts at a railing fragment with (name and value; hidden
    /// names, each its own member's name).
    /// </summary>
    public static class Result
    {
        public const string AttributeName = nameof(AttributeName);

        public const string AttributeValue = nameof(AttributeValue);
    }
}

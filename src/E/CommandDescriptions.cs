namespace E
{
    /// <summary>A hidden command text (049's ModelPlugin.GetCommands); it is its own name.</summary>
    public static class CommandDescriptions
    {
        public static string aa() => nameof(aa);
    }
}

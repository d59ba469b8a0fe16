namespace E
{
    /// <summary>
    /// Status bar prompts, automenu captions and the parameter description of the split command. The strings are
    /// hidden: each accessor gives its own name.
    /// </summary>
    internal static class PromptTexts
    {
        public static string GetIdlePrompt() => nameof(GetIdlePrompt);

        public static string GetInitialPrompt() => nameof(GetInitialPrompt);

        public static string GetGroupedPrompt() => nameof(GetGroupedPrompt);

        public static string GetSinglePrompt() => nameof(GetSinglePrompt);

        public static string GetSelectButtonText() => nameof(GetSelectButtonText);

        public static string GetFragmentButtonText() => nameof(GetFragmentButtonText);

        public static string GetGroupButtonText() => nameof(GetGroupButtonText);

        public static string GetObjectButtonText() => nameof(GetObjectButtonText);

        public static string GetParameterDescription() => nameof(GetParameterDescription);
    }
}

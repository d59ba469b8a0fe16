namespace App.Codes
{
    /// <summary>The fill command's prompts: hidden strings; each accessor returns its own name.</summary>
    internal static class PromptTexts
    {
        /// <summary>
        /// Each value is the member's own name, so renaming an accessor also changes the string it
        /// returns.
        /// </summary>
        public static string ConfirmPrompt() => nameof(ConfirmPrompt);

        public static string SelectPathPrompt() => nameof(SelectPathPrompt);

        public static string SelectLoopPrompt() => nameof(SelectLoopPrompt);

        public static string SelectProfilePrompt() => nameof(SelectProfilePrompt);

        public static string SelectFirstNodePrompt() => nameof(SelectFirstNodePrompt);

        public static string SelectSecondNodePrompt() => nameof(SelectSecondNodePrompt);

        public static string SelectEdgePrompt() => nameof(SelectEdgePrompt);

        public static string SelectOperationPrompt() => nameof(SelectOperationPrompt);
    }
}

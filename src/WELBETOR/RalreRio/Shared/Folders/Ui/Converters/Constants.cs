namespace WELBETOR.RalreRio.Shared.Folders.Ui.Converters
{
    /// <summary>
    /// Messages of the converters: each holds its own name.
    /// </summary>
    public static class Constants
    {
        public static class Converter
        {
            public const string TargetBool = nameof(TargetBool);
            public const string TargetVisibility = nameof(TargetVisibility);
        }
    }
}

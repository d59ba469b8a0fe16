namespace L
{
    /// <summary>
    /// The stair tool's settings and the keys of its option lists and previews (their values are hidden
    /// strings): ApplyEditsAtOnce whether edits are applied to the document at once, RegenerateOnApply
    /// whether that regenerates it (the host's ApplyChanges(regenerate)); the keys name the option lists the
    /// option resolver returns and the previews' pictures; StepTypeOptions the kinds the type page offers.
    /// </summary>
    internal static class FavoriteOptionCatalog
    {
        public static readonly bool ApplyEditsAtOnce = true;

        public static readonly bool RegenerateOnApply = true;

        public static readonly string FirstOptionKey = nameof(FirstOptionKey);

        public static readonly string SecondOptionKey = nameof(SecondOptionKey);

        public static readonly string PreviewKey = nameof(PreviewKey);

        public static readonly string StairsPreview = nameof(StairsPreview);

        public static readonly Option[] StepTypeOptions = { new Option(nameof(App.Utilities.Mode.Default), App.Utilities.Mode.Default), new Option(nameof(App.Utilities.Mode.Custom), App.Utilities.Mode.Custom) };

        /// <summary>One step type the type page offers: its caption (GetCaption) and value (GetValue).</summary>
        public class Option
        {
            private readonly string caption;

            private readonly App.Utilities.Mode value;

            public Option(string caption, App.Utilities.Mode value)
            {
                this.caption = caption;
                this.value = value;
            }

            public string GetCaption() => caption;

            public App.Utilities.Mode GetValue() => value;
        }
    }
}

namespace Resource.Controls.Beams
{
    /// <summary>
    /// Texts of the profile selector's buttons: each returns its own name.
    /// </summary>
    internal static class UI
    {
        public const string DEFAULT_MATERIAL = nameof(DEFAULT_MATERIAL);

        public const string SELECT_METAL_ROD_PROFILE_TEXT = nameof(SELECT_METAL_ROD_PROFILE_TEXT);
    }
}

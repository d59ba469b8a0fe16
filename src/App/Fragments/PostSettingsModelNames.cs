namespace App.Fragments
{
    /// <summary>
    /// The names of a post's settings (ParameterDialogs.PostSettings) the railing model reads:
    /// GetBendParameters its rail settings (Profile(): a BendParameters whose check mode BendLineBuilder tests).
    /// </summary>
    public static class PostSettingsModelNames
    {
        public static BendParameters GetBendParameters(this ParameterDialogs.PostSettings settings) => settings.Profile();
    }
}

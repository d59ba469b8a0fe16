namespace k
{
    /// <summary>The settings of a preset as its editor loads them (written for the build from its callers in 046; the grating's are FavoriteSettings).</summary>
    public abstract class FavoriteSettingsBase
    {
    }
}

namespace k
{
    /// <summary>The settings of a preset as its editor loads them (the grating's are FavoriteSettings).</summary>
    public abstract class FavoriteSettingsBase
    {
    }
}

using WELBETOR.RalreRio.Plugins.Beams;

/// <summary>
/// Информация о созданном вариации.
/// </summary>
public class ProfileHolder
{
    #region Свойства

    private ObjectFilter? _profile;

    /// <summary>
    /// Профиль.
    /// </summary>
    public ObjectFilter? GetProfile() => this._profile;

    private void SetProfile(ObjectFilter? a) => this._profile = a;

    #endregion

    /// <summary>
    /// Конструктор.
    /// </summary>
    public ProfileHolder(ObjectFilter? a)
    {
        // The profile may be null, and so may the value returned by GetProfile.
        this.SetProfile(a);
    }
}

namespace WELBETOR.RalreRio.Notifications.Services
{
    /// <summary>
    /// Whether holes, bolts or washers are put into a step connection (BindingVarsFavoriteItemPayload
    /// defaults each to Default; its earlier version V1 keeps these as Polarity).
    /// </summary>
    public enum InsertOption
    {
        Default
    }
}

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector
{
    /// <summary>
    /// The shape of a bore hole the selector offers (written for the build from its callers: the selector's switch
    /// covers exactly these members; barrel and cone share one button and the combo box tells them apart).
    /// </summary>
    public enum BoreHoleType
    {
        UnsetType,
        Cylinder,
        Cone,
        Barrel,
        Slot
    }
}

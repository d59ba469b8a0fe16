namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector
{
    /// <summary>
    /// The shape of a bore hole the selector offers (the selector's switch
    /// covers exactly these members; barrel and cone share one button and the combo box tells them apart).
    /// </summary>
    public enum BoreHoleType
    {
        UnsetType,
        Cylinder,
        Cone,
        Barrel,
        Slot,
        // The hole's machining as the hole-configuration panel sets it (BoreHoleConfigControl: its preview takes
        // 0, 1, 2, 3.1 and 3.2 for them) and as the configuration window draws it (ConnectorsConfigurationWindow's
        // icons); the window spells three of them otherwise: the plain hole is the cylindrical one, countersink
        // countersunk, counterbore counterbored.
        Plain,
        Cylindrical = Plain,
        Countersink,
        Countersunk = Countersink,
        CountersunkAngled,
        Counterbore,
        Counterbored = Counterbore,
        ChamferByDiameter,
        ChamferByDepth,
        Stepped
    }
}

namespace AnchorPlate
{
    /// <summary>
    /// The sizing panel's unit modes (the unit combo lists them all; Beta shows the angle group). Written for the build
    /// from its callers.
    /// </summary>
    public enum Channel
    {
        Alpha,
        Beta,
        Gamma
    }
}

namespace AnchorPlate
{
    /// <summary>
    /// The sizing panel's unit modes (the unit combo lists them all; Beta shows the angle group).
    /// </summary>
    public enum Channel
    {
        Alpha,
        Beta,
        Gamma
    }
}

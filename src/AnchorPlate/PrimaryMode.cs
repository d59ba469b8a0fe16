namespace AnchorPlate
{
    /// <summary>
    /// How the command starts (ConnectorPlugin): Off for the plain generator, On for the fragments selected from the
    /// context menu. The properties form applies the stored favourite and shows the favourites list when the mode is
    /// Default: the plain generator's start, Off.
    /// </summary>
    public enum PrimaryMode
    {
        Off = 0,
        Default = Off,
        On = 1
    }
}

namespace AnchorPlate
{
    /// <summary>
    /// The anchor plates' builder as the plug-in's container gives it: the
    /// plug-in and the command take it from the container and hand it to the sources of the plates they make
    /// (SourceFragment), which is all its callers ask of it; the building itself is done by the plates and layouts
    /// (LinkedFragment, AnchorLayout).
    /// </summary>
    public class PlateBuilder
    {
    }
}

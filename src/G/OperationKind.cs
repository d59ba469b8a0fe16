namespace G
{
    /// <summary>
    /// The kind of a 3D operation for the bill of materials, the export and the cut-stock optimisation; None (the
    /// default) is any other. The files name the profile kinds in three versions: the structure collector's PF, PH,
    /// PI, PJ are its four profile kinds, taken here in the order of the export's (Profile, Pipe, Tube, Beam).
    /// </summary>
    public enum OperationKind
    {
        None,
        Profile,
        Pipe,
        Tube,
        Beam,
        Extrusion,
        Sweep,
        PF = Profile,
        PH = Pipe,
        PI = Tube,
        PJ = Beam,
    }
}

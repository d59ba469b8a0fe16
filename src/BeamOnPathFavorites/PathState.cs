namespace BeamOnPathFavorites
{
    /// <summary>
    /// The step of the beams-on-path command: its number is the command's named
    /// selection state (0 a path, 1 a direction or work plane, 2 a node, vertex or point, 3 a beam's group).
    /// </summary>
    public enum PathState
    {
        SelectPath = 0,
        DirectionSelect = 1,
        SelectPoints = 2,
        SelectBeam = 3,
    }
}

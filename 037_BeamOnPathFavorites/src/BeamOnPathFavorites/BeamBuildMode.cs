namespace BeamOnPathFavorites
{
    /// <summary>What the beams-on-path command starts on (written for the build from its caller): picked paths or picked profile models.</summary>
    public enum BeamBuildMode
    {
        Paths,
        ProfileModels,
    }
}

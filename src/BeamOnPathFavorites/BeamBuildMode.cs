namespace BeamOnPathFavorites
{
    /// <summary>What the beams-on-path command starts on: picked paths or picked profile models.</summary>
    public enum BeamBuildMode
    {
        Paths,
        ProfileModels,
    }
}

namespace WELBETOR.RalreRio.Plugins.Beams.Models.Beams.Abstractions
{
    /// <summary>Makes beams on paths (written for the build from its caller, the command, which resolves it from the container).</summary>
    public interface IBeamsOnPathFactory
    {
        BeamOnPathFavorites.BeamOnPathResult CreateBeamOnPath(BeamOnPathFavorites.BeamOnPathSettings settings);
    }
}

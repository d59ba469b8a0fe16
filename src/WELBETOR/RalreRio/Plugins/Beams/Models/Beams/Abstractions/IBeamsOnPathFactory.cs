namespace WELBETOR.RalreRio.Plugins.Beams.Models.Beams.Abstractions
{
    /// <summary>Makes beams on paths (the command resolves it from the container).</summary>
    public interface IBeamsOnPathFactory
    {
        BeamOnPathFavorites.BeamOnPathResult CreateBeamOnPath(BeamOnPathFavorites.BeamOnPathSettings settings);
    }
}

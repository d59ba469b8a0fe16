using WELBETOR.RalreRio.Plugins.Beams.Models.Beams.Abstractions;

namespace BeamOnPathFavorites
{
    /// <summary>The maker of beams on paths the plug-in binds: a beam from its settings.</summary>
    public class BeamsOnPathFactory : IBeamsOnPathFactory
    {
        public BeamOnPathResult CreateBeamOnPath(BeamOnPathSettings settings) => new BeamOnPathResult(new BeamOnPath(settings));
    }
}

using TFlex.Command;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The host command that runs the beams-on-path state (042's ToolCommand under
    /// the name 037's plug-in gives it, as 047's BeamDistributionCommand).
    /// </summary>
    public class BeamsOnPathCommand : App.Commands.ToolCommand
    {
        public BeamsOnPathCommand(App.Commands.MainPlugin plugin, Document document, CommandState state) : base(plugin, document, state)
        {
        }
    }
}

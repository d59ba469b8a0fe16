using TFlex.Command;
using TFlex.Model;

namespace WELBETOR.RalreRio.MetalRods.Builder
{
    /// <summary>
    /// The host command that runs one placement state (042's ToolCommand under the
    /// name 036's ribbon plug-in gives it, as 047's BeamDistributionCommand).
    /// </summary>
    public class SinglePlacementCommand : App.Commands.ToolCommand
    {
        public SinglePlacementCommand(App.Commands.MainPlugin plugin, Document document, CommandState state) : base(plugin, document, state)
        {
        }
    }
}

/*
 * Beam-spacing tool command that adds nothing to its base; the constructor only forwards host,
 * document and state.
 */
using TFlex.Command;
using TFlex.Model;

namespace App.BeamSpacing
{
    public class AutomenuCommand : App.Commands.ToolCommand
    {
        public AutomenuCommand(App.Commands.MainPlugin host, Document document, CommandState state)
            : base(host, document, state) { }
    }
}

/*
 * Tool command with no behaviour of its own; its constructor just forwards plugin, document and
 * command state to ToolCommand.
 */
using M;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using CommandBase = App.Commands.ToolCommand;
using CommandContext = App.Commands.MainPlugin;

namespace App.Codes
{
    class ViewCommand : CommandBase
    {
        public ViewCommand(CommandContext plugin, Document document, CommandState commandState) : base(plugin, document, commandState)
        {
            
        }
    }
}

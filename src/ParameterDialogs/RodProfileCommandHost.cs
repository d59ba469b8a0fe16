using CommandHostBase = App.Commands.ToolCommand;
using TFlex.Model;
using CommandContext = App.Commands.MainPlugin;

namespace ParameterDialogs
{
    /// <summary>
    /// RodProfileCommandHost
    /// </summary>
    public class RodProfileCommandHost : CommandHostBase
    {
        /// <summary>
        /// RodProfileCommandHost construct
        /// </summary>
        /// <param name="commandContext">commandContext</param>
        /// <param name="document">document</param>
        /// <param name="commandState">commandState</param>
        public RodProfileCommandHost(CommandContext commandContext, Document document, TFlex.Command.CommandState commandState)
            : base(commandContext, document, commandState)
        {
        }
    }
}

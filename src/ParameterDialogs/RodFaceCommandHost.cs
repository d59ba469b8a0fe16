using CommandHostBase = App.Commands.ToolCommand;
using TFlex.Model;
using CommandContext = App.Commands.MainPlugin;

namespace ParameterDialogs
{
    /// <summary>
    /// RodFaceCommandHost
    /// </summary>
    public class RodFaceCommandHost : CommandHostBase
    {
        /// <summary>
        /// RodFaceCommandHost construct
        /// </summary>
        /// <param name="commandContext">commandContext</param>
        /// <param name="document">document</param>
        /// <param name="commandState">commandState</param>
        public RodFaceCommandHost(CommandContext commandContext, Document document, TFlex.Command.CommandState commandState)
            : base(commandContext, document, commandState)
        {
        }
    }
}

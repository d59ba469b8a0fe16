using CommandHostBase = App.Commands.ToolCommand;
using TFlex.Model;
using CommandContext = App.Commands.MainPlugin;

namespace ParameterDialogs
{
    /// <summary>
    /// RodJointCommandHost
    /// </summary>
    public class RodJointCommandHost : CommandHostBase
    {
        /// <summary>
        /// RodJointCommandHost construct
        /// </summary>
        /// <param name="commandContext">commandContext</param>
        /// <param name="document">document</param>
        /// <param name="commandState">commandState</param>
        public RodJointCommandHost(CommandContext commandContext, Document document, TFlex.Command.CommandState commandState)
            : base(commandContext, document, commandState)
        {
        }
    }
}

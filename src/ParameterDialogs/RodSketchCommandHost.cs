using CommandHostBase = App.Commands.ToolCommand;
using TFlex.Model;
using CommandContext = App.Commands.MainPlugin;

namespace ParameterDialogs
{
    /// <summary>
    /// RodSketchCommandHost
    /// </summary>
    public class RodSketchCommandHost : CommandHostBase
    {
        /// <summary>
        /// RodSketchCommandHost construct
        /// </summary>
        /// <param name="commandContext">commandContext</param>
        /// <param name="document">document</param>
        /// <param name="commandState">commandState</param>
        public RodSketchCommandHost(CommandContext commandContext, Document document, TFlex.Command.CommandState commandState)
            : base(commandContext, document, commandState)
        {
        }
    }
}

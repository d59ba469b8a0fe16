/*
 * A ToolCommand subclass that adds no behaviour and passes the plugin, document and command state
 * straight to the base.
 */
using TFlex.Command;
using TFlex.Model;

namespace ParameterDialogs
{
    public class FeatureCommand : App.Commands.ToolCommand
    {
        public FeatureCommand(App.Commands.MainPlugin context, Document document, CommandState state)
          : base(context, document, state)
        { }
    }
}

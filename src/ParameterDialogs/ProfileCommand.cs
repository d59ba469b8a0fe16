/*
 * A ToolCommand subclass that adds no behaviour and hands the plugin, document and state unchanged
 * to the base constructor.
 */
using TFlex.Command;
using TFlex.Model;

namespace ParameterDialogs
{
    public class ProfileCommand : App.Commands.ToolCommand
    {
        public ProfileCommand(App.Commands.MainPlugin context, Document document, CommandState state)
          : base(context, document, state)
        { }
    }
}

/*
 * Tool command that passes plugin, document and state to its base and reports a fixed supported
 * behavior.
 */
using TFlex.Command;
using TFlex.Model;

namespace FragmentSelection
{
	internal class OperationCommand : App.Commands.ToolCommand
	{
		public override CommandBehavior SupportedBehavior
		{
			get { return (CommandBehavior)2; }
		}

		public OperationCommand(Document document, App.Commands.MainPlugin mainPlugin, CommandState state) : base(mainPlugin, document, state)
		{
		}
	}
}

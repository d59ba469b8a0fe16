using TFlex.Command;
using TFlex.Model;

namespace FragmentSelection
{
	/// <summary>
	/// Wraps the fragment selection state so it runs as an interactive command in the given
	/// document.
	/// </summary>
	internal class OperationCommand : M.PluginCommand
	{
		public override CommandBehavior SupportedBehavior
		{
			get { return (CommandBehavior)2; }
		}

		public OperationCommand(Document document, M.MainPlugin mainPlugin, CommandState state) : base(mainPlugin, document, state)
		{
		}
	}
}

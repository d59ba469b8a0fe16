/*
 * Adds nothing to its base tool command; the constructor only forwards the plugin context,
 * document and command state to the base.
 */
using M;
using TFlex.Command;
using TFlex.Model;

namespace ParameterDialogs
{
	using CommandPanelBase = App.Commands.ToolCommand;
	using CommandContext = App.Commands.MainPlugin;

	public class DocumentCommandPanel : CommandPanelBase
	{
		public DocumentCommandPanel(CommandContext context, Document document, CommandState state) : base(context, document, state)
		{
		}
	}
}

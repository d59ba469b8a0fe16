/*
 * A command base that sets IsProgressLocked when it is built, unlocks the status-bar progress on
 * exit, and supports dialog and callback behavior.
 */
using M;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using CommandContext = App.Commands.MainPlugin;
// The tool command base under this name (M.CommandBase is the pick commands' base).
using CommandBase = M.CommandBase2;

namespace SelectionGridPanels;

public class ProgressUnlockingCommand : CommandBase
{
    public ProgressUnlockingCommand(CommandContext context, Document doc, CommandState commandState)
		: base(context, doc, commandState)
	{
		// Set in the base constructor, so it is already true when a derived constructor's body
		// runs.
		IsProgressLocked = true;
	}

    public override void OnExit(ExitEventArgs e)
    {
        // Unlocks progress before the base exit handling runs.
        Application.ActiveMainWindow.StatusBar.UnlockProgress();
        base.OnExit(e);
    }

    public override CommandBehavior SupportedBehavior
    {
        get => CommandBehavior.Dialog | CommandBehavior.Callback;
    }
}

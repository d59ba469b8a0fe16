/*
 * Wraps a tool command for one document and, on exit, unlocks the main window's status-bar
 * progress before the base exit handling runs.
 */
using App.Commands;
using TFlex.Command;
using TFlex.Model;


namespace App.Settings
{
	public class GridCommand : ToolCommand
	{
		public GridCommand(MainPlugin context, Document document, CommandState state) : base(context, document, state)
		{
			
		}

		public override void OnExit(ExitEventArgs value)
		{
			TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
			base.OnExit(value);
		}

	}

}

/*
 * Command that turns on tutorial data sending when constructed and supports default plus
 * auto-repeat behavior. On exit it unlocks the active main window's status-bar progress before
 * running the base exit handling.
 */
using l;
using M;
using TFlex.Command;
using TFlex.Model;
using CommandContext = App.Commands.MainPlugin;

namespace StairsFavorites
{
    public class ParameterCommand : CommandBase2
    {
        public ParameterCommand(CommandContext context, Document document, global::TFlex.Command.CommandState commandState)
            : base(context, document, commandState)
        {
            SendTutorialData = true;
        }

        public override void OnExit(ExitEventArgs e)
        {
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            base.OnExit(e);
        }

        public override CommandBehavior SupportedBehavior => CommandBehavior.Default | CommandBehavior.AutoRepeat;
    }
}

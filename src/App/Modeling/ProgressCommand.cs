/*
 * Serves as a base stair-command class that declares a sticky property palette and restart-on-exit
 * behavior. On exit, it unlocks the main window's status bar progress before running the base exit
 * handling.
 */
using M;
using TFlex.Command;
using TFlex.Model;

using CommandInfo = App.Commands.MainPlugin;
namespace App.Modeling
{
    /// <summary>
    /// Базовый класс для создания команд лестниц
    /// </summary>
    public class ProgressCommand : PersistableToolCommand
    {
        public ProgressCommand(CommandInfo info, Document document, CommandState state) : base(info, document, state)
        { base.A(true); }

        public override CommandBehavior SupportedBehavior => CommandBehavior.StickyPropertyPalette | CommandBehavior.RestartOnExit;

        public override void OnExit(ExitEventArgs e)
        {
            // The progress is unlocked before base.OnExit runs, whenever the command exits.
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            
            base.OnExit(e);
        }
    }
}

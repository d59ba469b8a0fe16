/*
 * Runs an interactive tool command for the anchor-plate plug-in. When the command exits, it
 * releases the status bar progress lock and then lets the base class finish.
 */
namespace AnchorPlate
{
    using M;
    using TFlex.Command;
    using TFlex.Model;
    using App.Commands;

    /// <summary>
    /// Космстомная команда SketchGenerator.
    /// </summary>
    public class ConnectorCommand : ToolCommand
    {
        /// <inheritdoc/>
        public ConnectorCommand(MainPlugin plugin, Document document, CommandState state) : base(plugin, document, state)
        {
        }

        /// <inheritdoc/>
        public override void OnExit(ExitEventArgs e)
        {
            // OpenDocument in the plug-in sets the wait cursor and status text before this command
            // runs, and this exit releases the progress lock.
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            base.OnExit(e);
        }

        /// <inheritdoc/>
        public override CommandBehavior SupportedBehavior => CommandBehavior.Interactive;
    }
}

/*
 * A selection command that tracks in a static flag whether it is running. The flag is set after
 * base initialization and cleared on exit. On exit the command also deselects everything in the
 * active document before the base exit runs. Because the flag is static, GetActive reflects the
 * most recent initialize or exit across all instances.
 */
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.Controls
{
    public class SelectionCommand : CustomCommand
    {
        public SelectionCommand(CommandState iState) : base(iState)
        {
        }

        public override TFlex.Command.CommandBehavior SupportedBehavior => CommandBehavior.NoConstraints;

        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            SetActive(true);
        }

        public override void OnExit(ExitEventArgs e)
        {
            SetActive(false);
            // There may be no active document, for example once all documents are closed, so the
            // selection is cleared only when one exists.
            if (TFlex.Application.ActiveDocument != null)
            {
                TFlex.Application.ActiveDocument.Selection.DeselectAll();
            }
            base.OnExit(e);
        }

        public static bool GetActive()
        {
            return active;
        }

        private static void SetActive(bool value)
        {
            active = value;
        }

        private static bool active;
    }
}

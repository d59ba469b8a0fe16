using App.Commands;
using TFlex.Command;
using TFlex.Model;

namespace M
{
    /// <summary>
    /// The outer command of 009's stair tool: 042's ToolCommand under 009's name, built with
    /// the running plug-in, the document and the command state it runs. SendTutorialData is the one flag the tool
    /// command holds (persistent); IsProgressLocked locks the status bar's progress.
    /// </summary>
    public abstract class CommandBase2 : ToolCommand
    {
        protected CommandBase2(MainPlugin context, Document document, CommandState commandState)
            : base(context, document, commandState)
        {
        }

        public bool SendTutorialData
        {
            get => IsPersistent();
            set => SetPersistent(value);
        }

        /// <summary>Whether the status bar's progress is locked for the command (setting it locks it; the command's
        /// exit unlocks it).</summary>
        public bool IsProgressLocked
        {
            get => progressLocked;
            set
            {
                progressLocked = value;
                if (value)
                    TFlex.Application.ActiveMainWindow?.StatusBar.LockProgress();
            }
        }

        private bool progressLocked;
    }
}

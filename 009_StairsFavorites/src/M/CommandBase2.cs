using App.Commands;
using TFlex.Command;
using TFlex.Model;

namespace M
{
    /// <summary>
    /// The outer command of 009's stair tool (written for the build): 042's ToolCommand under 009's name, built with
    /// the running plug-in, the document and the command state it runs. SendTutorialData is the one flag the tool
    /// command holds (persistent).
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
    }
}

using App.Commands;
using TFlex.Command;
using TFlex.Model;

namespace App.Modeling
{
    /// <summary>
    /// The base of 013's stair command (ProgressCommand): 042's ToolCommand (the running plug-in, the document, the
    /// command state it runs) under the names its caller uses: A(persistent) makes the command persistent
    /// (ToolCommand.SetPersistent), as 009's twin of it sets its progress lock.
    /// </summary>
    public class PersistableToolCommand : ToolCommand
    {
        public PersistableToolCommand(MainPlugin info, Document document, CommandState state) : base(info, document, state)
        {
        }

        protected void A(bool persistent) => SetPersistent(persistent);
    }
}

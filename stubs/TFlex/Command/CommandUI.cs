// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public class CommandUI
    {
        public CommandUI(int id)
        {
            ID = id;
        }

        public int ID { get; }

        /// <summary>Host side: whether the plug-in left the command enabled (enabled until it says otherwise).</summary>
        public bool Enabled { get; private set; } = true;

        public void Enable() => Enable(true);

        public void Enable(bool enable)
        {
            Enabled = enable;
        }
    
        /// <summary>The document the command would run in: the active one.</summary>
        public TFlex.Model.Document Document { get; set; } = Application.ActiveDocument;
}
}

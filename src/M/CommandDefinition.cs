using System.Drawing;
using App.Selection;

namespace M
{
    /// <summary>A railing command with its small and large icon: 042's ToolbarEntry.</summary>
    public class CommandDefinition : ToolbarEntry
    {
        public CommandDefinition(int id, string caption, Icon small, Icon large) : base(id, caption, small, large)
        {
        }
    }
}

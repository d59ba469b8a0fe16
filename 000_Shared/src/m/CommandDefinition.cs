using System.Drawing;

namespace m
{
    /// <summary>A ribbon/menu command's entry (id, caption, small and large icon) under this name: 042's ToolbarEntry.</summary>
    public class CommandDefinition : App.Selection.ToolbarEntry
    {
        public CommandDefinition(int id, string caption, Icon small, Icon large) : base(id, caption, small, large)
        {
        }
    }
}

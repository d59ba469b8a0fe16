using System.Drawing;

namespace m
{
    /// <summary>A ribbon/menu command's entry (id, caption, small and large icon) as 042's ToolbarEntry.</summary>
    public class ToolbarCommand : App.Selection.ToolbarEntry
    {
        public ToolbarCommand(int id, string caption, Icon small, Icon large) : base(id, caption, small, large)
        {
        }
    }
}

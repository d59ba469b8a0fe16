namespace App.Extrusion
{
    /// <summary>
    /// A command the plug-in lists by id and text (049's ModelPlugin.GetCommands):
    /// 042's menu entry with no icons.
    /// </summary>
    public class CommandEntry : App.Selection.ToolbarEntry
    {
        public CommandEntry(int id, string text) : base(id, text, null, null)
        {
        }
    }
}

using System.Drawing;

namespace App.Selection
{
    /// <summary>
    /// Holds an id, a caption, a small icon and a large icon. All four are set once in the
    /// constructor and have no setters, and none is checked for null.
    /// </summary>
    public class ToolbarEntry
    {
        private readonly int id;
        private readonly string caption;

        private readonly Icon smallIcon;
        private readonly Icon largeIcon;

        public ToolbarEntry(int entryId, string entryCaption, Icon small, Icon large)
        {
            id = entryId;
            caption = entryCaption;
            smallIcon = small;
            largeIcon = large;
        }

        public int GetId() => id;
        public string GetCaption() => caption;

        public Icon GetSmallIcon() => smallIcon;
        public Icon GetLargeIcon() => largeIcon;
    }
}

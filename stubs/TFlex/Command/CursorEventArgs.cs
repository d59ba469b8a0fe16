// Stand-in of the CAD host's API (see README).
using TFlex.Model;

namespace TFlex.Command
{
    /// <summary>Arguments of a command event at the cursor: the object under it.</summary>
    public class CursorEventArgs : CommandEventArgs
    {
        public ModelObject SelectedObject { get; set; }
    }
}

// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>A page of a tab control: its content grid (the grid's label is the tab's caption).</summary>
    public class Tab
    {
        public GridControl Control { get; set; }

        public object Tag { get; set; }
    }
}

// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>A group laying out its child controls in a row or a column, with an optional label.</summary>
    public class GroupControl : BaseControl
    {
        public GroupControl(string name) : base(name)
        {
        }

        public GroupControlOrientation Orientation { get; set; }

        public string Label { get; set; }

        public LabelPosition LabelPosition { get; set; }

        public override List<BaseControl> Children { get; } = new List<BaseControl>();
    }
}

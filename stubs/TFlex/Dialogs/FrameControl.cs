// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>A titled frame holding a list of controls.</summary>
    public class FrameControl : BaseControl
    {
        public GroupControlOrientation Orientation { get; set; }

        public string HeaderText { get; set; }

        public bool AutoAddLabelColon { get; set; }

        public override List<BaseControl> Children { get; } = new List<BaseControl>();

        public FrameControl()
        {
        }

        public FrameControl(string name) : base(name)
        {
        }
    }
}

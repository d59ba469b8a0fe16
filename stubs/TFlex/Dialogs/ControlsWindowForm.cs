// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>A form of a properties panel: a caption and its controls.</summary>
    public class ControlsWindowForm
    {
        public string Caption { get; set; }

        public List<BaseControl> Controls { get; } = new List<BaseControl>();

        public ControlsWindowForm()
        {
        }

        public ControlsWindowForm(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public ControlsWindowForm(string name, string caption)
        {
            Name = name;
            Caption = caption;
        }
    
        public bool Visible { get; set; }
}
}

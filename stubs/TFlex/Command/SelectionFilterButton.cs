// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Command
{
    public class SelectionFilterButton
    {
        public SelectionFilterButton(Guid guid, string caption)
        {
            Guid = guid;
            Caption = caption;
        }

        public Guid Guid { get; }

        public string Caption { get; }
    
        public bool Visible { get; set; } = true;

        public bool Checked { get; set; }

        public bool Disabled { get; set; }
}
}

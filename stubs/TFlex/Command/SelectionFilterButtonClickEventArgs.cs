// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex.Command
{
    public class SelectionFilterButtonClickEventArgs : EventArgs
    {
        public SelectionFilterButtonType ButtonType { get; set; }

        public SelectionFilterButton Button { get; set; }

        public ObjectType ObjectType { get; set; }

    }
}

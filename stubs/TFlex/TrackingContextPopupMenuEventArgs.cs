// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex
{
    public class TrackingContextPopupMenuEventArgs : EventArgs
    {
        public TFlex.Model.Document Document { get; set; }

        /// <summary>The object under the cursor, or null.</summary>
        public TFlex.Model.ModelObject Object { get; set; }

        public Menu Menu { get; set; } = new Menu();
    }
}

// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex.Command
{
    public class SelectEventArgs : EventArgs
    {
        public ModelObject Object { get; set; }

        public ObjectType GroupType { get; set; }

        public Document Document { get; set; }

        /// <summary>Whether the command accepts the object; the host selects it only then.</summary>
        public bool Result { get; set; } = true;
    }
}

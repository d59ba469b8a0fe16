// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex.Command
{
    public class SelectEventArgs : EventArgs
    {
        public ModelObject Object { get; set; }

        public ObjectType GroupType { get; set; }

        /// <summary>Whether the command accepts the object; the host selects it only then.</summary>
        public bool Result { get; set; } = true;
    
        /// <summary>The object selected under the cursor.</summary>
        public ModelObject SelectedObject { get; set; }

        /// <summary>The object owning the one under the cursor.</summary>
        public ModelObject OwnerObject { get; set; }

        /// <summary>Cursor position of the pick.</summary>
        public KeyEventArgs.Coordinate X { get; set; }

        public KeyEventArgs.Coordinate Y { get; set; }
}
}

using System;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>The objects the form's head lists after the user changed it.</summary>
    public class HeaderEventArgs : EventArgs
    {
        public HeaderEventArgs(ModelObject[] objects)
        {
            Objects = objects;
        }

        public ModelObject[] Objects { get; }
    }
}

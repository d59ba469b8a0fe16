// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex
{
    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(ModelObject obj)
        {
            Object = obj;
        }

        /// <summary>The object the event is about.</summary>
        public ModelObject Object { get; }
    }
}

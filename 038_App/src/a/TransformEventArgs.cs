using System;
using TFlex.Model;

namespace a
{
    /// <summary>A tile asks for its object to be picked anew (written for the build from its callers in 038): the object it holds.</summary>
    public class TransformEventArgs : EventArgs
    {
        public TransformEventArgs(ModelObject modelObject)
        {
            Object = modelObject;
        }

        public ModelObject Object { get; }
    }
}

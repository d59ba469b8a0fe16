using System;
using TFlex.Model;

namespace a
{
    /// <summary>A tile asks for its object to be picked anew: the object it holds.</summary>
    public class TransformEventArgs : EventArgs
    {
        public TransformEventArgs(ModelObject modelObject)
        {
            Object = modelObject;
        }

        public ModelObject Object { get; }
    }
}

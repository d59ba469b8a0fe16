using System;
using TFlex.Model;

namespace A
{
    /// <summary>Event data that carry model objects (the objects of a tile or of a beam list).</summary>
    public class ModelObjectsEventArgs : EventArgs
    {
        private readonly ModelObject[] objects;

        public ModelObjectsEventArgs(ModelObject[] objects)
        {
            this.objects = objects ?? new ModelObject[0];
        }

        public ModelObject[] A() => objects;

        public ModelObject[] GetObjects() => objects;
    }
}

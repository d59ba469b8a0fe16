using System;
using TFlex.Model;

namespace A
{
    /// <summary>
    /// The objects an object picker reports (009's pick commands read them as GetObjects()).
    /// </summary>
    public class ObjectSelection : EventArgs
    {
        private readonly ModelObject[] objects;

        public ObjectSelection(ModelObject[] objects)
        {
            this.objects = objects ?? new ModelObject[0];
        }

        public ModelObject[] GetObjects() => objects;
    }
}

using System;
using TFlex.Model;

namespace A
{
    /// <summary>
    /// The objects an object picker reports (written for the build from 009's pick commands, which read them as A()).
    /// </summary>
    public class ObjectSelection : EventArgs
    {
        private readonly ModelObject[] objects;

        public ObjectSelection(ModelObject[] objects)
        {
            this.objects = objects ?? new ModelObject[0];
        }

        public ModelObject[] A() => objects;
    }
}
